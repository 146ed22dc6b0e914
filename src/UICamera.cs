using UnityEngine;

/// <summary>
/// The UI camera: its visible world size, the design size, and a notice when the screen resizes.
/// </summary>
public class UICamera : MonoBehaviour
{
    public static UICamera instance;

    public float virtualWidth;
    public float virtualHeight;
    public bool landscape;

    public System.Action onScreenSizeChanged;

    private Camera cam;
    private int lastWidth;
    private int lastHeight;

    void Awake()
    {
        instance = this;
        cam = GetComponent<Camera>();
        lastWidth = Screen.width;
        lastHeight = Screen.height;
    }

    public float GetHeight()
    {
        return cam.orthographicSize * 2;
    }

    public float GetWidth()
    {
        return GetHeight() * cam.aspect;
    }

    void Update()
    {
        if (Screen.width != lastWidth || Screen.height != lastHeight)
        {
            lastWidth = Screen.width;
            lastHeight = Screen.height;
            if (onScreenSizeChanged != null)
            {
                onScreenSizeChanged();
            }
        }
    }
}
