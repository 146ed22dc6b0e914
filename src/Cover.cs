/*
 * Sizes and toggles four bars covering the area between the screen and the virtual layout.
 * UpdateCover runs at start, after each scene load and on every screen-size change the UI camera
 * reports. It turns bars on only where the virtual size exceeds the scaled screen size, then sets
 * their thickness.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Cover : MonoBehaviour
{
	public RectTransform left;
	public RectTransform right;
	public RectTransform above;
	public RectTransform below;

    void Start()
    {
        UpdateCover();

        // Resize the bars whenever the screen size changes, with one handler however often this
        // and the scene load subscribe.
        UICamera.instance.onScreenSizeChanged -= UpdateCover;
        UICamera.instance.onScreenSizeChanged += UpdateCover;
    }

    void OnDestroy()
    {
        UICamera.instance.onScreenSizeChanged -= UpdateCover;
    }

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading( Scene scene, LoadSceneMode mode )
	{
        UpdateCover();

        UICamera.instance.onScreenSizeChanged -= UpdateCover;
        UICamera.instance.onScreenSizeChanged += UpdateCover;
	}

	void UpdateCover()
	{
		float width = UICamera.instance.GetWidth();
		float height = UICamera.instance.GetHeight();

		float virtual_width = UICamera.instance.virtualWidth;
		float virtual_height = UICamera.instance.virtualHeight;

		// Half the leftover virtual width per side; e.g. virtual width 1080 and width 5 give (1080
		// − 1000) / 2 = 40.
		float w = ( virtual_width - width * 200 ) / 2;
		float h = ( virtual_height - height * 200 ) / 2;

		// The small threshold keeps bars hidden when the gap is zero, negative or only rounding
		// noise.
		left.gameObject.SetActive( w > 0.0001f );
		right.gameObject.SetActive( w > 0.0001f );
		above.gameObject.SetActive( h > 0.0001f );
		below.gameObject.SetActive( h > 0.0001f );

		float lw = UICamera.instance.landscape ? 400 : 800;
		float lh = UICamera.instance.landscape ? 800 : 400;

		// A bar shorter than the gap is widened to it; otherwise it is set to a fixed 400 in
		// landscape or 800 otherwise, and the height branch below does the same with the two
		// values swapped.
		if( left.sizeDelta.x < w )
		{
			left.sizeDelta = new Vector2( w, left.sizeDelta.y );
			right.sizeDelta = new Vector2( w, right.sizeDelta.y );
		}
		else
		{
			left.sizeDelta = new Vector2( lw, left.sizeDelta.y );
			right.sizeDelta = new Vector2( lw, right.sizeDelta.y );
		}

		if( above.sizeDelta.y < h )
		{
			above.sizeDelta = new Vector2( above.sizeDelta.x, h );
			below.sizeDelta = new Vector2( below.sizeDelta.x, h );
		}
		else
		{
			above.sizeDelta = new Vector2( above.sizeDelta.x, lh );
			below.sizeDelta = new Vector2( below.sizeDelta.x, lh );
		}
	}
}
