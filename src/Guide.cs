using UnityEngine;

/// <summary>
/// One tutorial hint; once marked done it is not shown again.
/// </summary>
public class Guide : MonoBehaviour
{
    public enum Type
    {
        Swipe,
        Shuffle,
        Hint
    }

    public Type type;
    public GameObject content;

    string Key
    {
        get { return "guide_" + type; }
    }

    public void Show()
    {
        if (PlayerPrefs.HasKey(Key) && PlayerPrefs.GetInt(Key) == 1)
        {
            return;
        }
        content.SetActive(true);
    }

    public void Done()
    {
        content.SetActive(false);
        PlayerPrefs.SetInt(Key, 1);
    }
}
