/*
 * Moves the object with iTween along a local three-point path that starts at targetPos, eases
 * through targetPosFir and targetPosSce, and then restarts from the beginning indefinitely.
 */
using System.Collections;
using UnityEngine;

public class FingerMove : MonoBehaviour
{
    public Vector3 targetPos;
    public Vector3 targetPosFir;
    public Vector3 targetPosSce;
    public float animationDuration = 1.0f;

    Vector3[] arg = new Vector3[3];

    void Start()
    {
        gameObject.transform.localPosition = targetPos;
        MovePath();
    }

    public void MovePath()
    {
        var arg = new Hashtable();
        arg.Add("islocal", true);
        // The same path array is also stored in the arg field, which the local Hashtable named arg
        // hides.
        arg.Add("path", this.arg = new Vector3[] { targetPos, targetPosFir, targetPosSce});
        arg.Add("time", animationDuration);
        arg.Add("looptype", iTween.LoopType.loop);

        arg.Add("easetype", "easeInOutSine");

        iTween.MoveTo(this.gameObject, arg);
    }

}
