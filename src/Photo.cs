using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An image that can fetch its sprite from url.
/// </summary>
public class Photo : MonoBehaviour
{
    public string url;

    private int realWidth;
    private int realHeight;

    public void SetSize(float w, float h)
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
    }

    // The size of the texture to cut the sprite from.
    public void SetRealSize(int w, int h)
    {
        realWidth = w;
        realHeight = h;
    }

    public void SetPhoto(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }

    public void Load()
    {
        StartCoroutine(LoadPhoto());
    }

    IEnumerator LoadPhoto()
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            OnPhotoLoaded(Sprite.Create(www.texture, new Rect(0, 0, realWidth, realHeight), new Vector2(0.5f, 0.5f)));
        }
    }

    protected virtual void OnPhotoLoaded(Sprite sprite)
    {
        SetPhoto(sprite);
    }
}
