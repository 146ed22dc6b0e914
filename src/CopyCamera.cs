/*
 * Each frame, optionally mirrors another camera's orthographic size onto the camera on this
 * object.
 */
using UnityEngine;

public class CopyCamera : MonoBehaviour
{
    public Camera target;
    public bool copySize;

    Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (copySize)
        {
            cam.orthographicSize = target.orthographicSize;
        }
    }
}
