/*
 * Destroys its game object a set number of seconds after Start.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float time;

    void Start()
    {
        Destroy( gameObject, time );
    }
}
