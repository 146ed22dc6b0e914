/*
 * After each frame's movement, clamps the object's world x and y into the configured box and
 * leaves z unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LimitPosition : MonoBehaviour
{

    public Vector2 maxXAndY;
    public Vector2 minXAndY;

    void LateUpdate()
    {
        float x = transform.position.x;
        float y = transform.position.y;
        x = Mathf.Clamp(x, minXAndY.x, maxXAndY.x);
        y = Mathf.Clamp(y, minXAndY.y, maxXAndY.y);
        transform.position = new Vector3(x, y, transform.position.z);
    }
}
