/*
 * Moves the object with iTween from its local position to targetPos over animationDuration, then
 * snaps back and repeats indefinitely.
 */
using System.Collections;
using UnityEngine;

public class FingerMover : MonoBehaviour
{
    public Vector3 targetPos;
    public float animationDuration = 1.0f;

    // Use this for initialization
    void Start()
    {
        MoveTo(0, true);
    }

    public void MoveTo(float delay, bool deactivateLater)
    {
        var arg = new Hashtable();
        arg.Add("islocal", true);
        arg.Add("position", targetPos);
        arg.Add("delay", delay);
        arg.Add("time", animationDuration);
        // With loop rather than pingPong, each pass restarts from the starting position instead of
        // travelling back.
        arg.Add("looptype", iTween.LoopType.loop);

        arg.Add("easetype", "easeInOutSine");
        arg.Add("oncompletetarget", this.gameObject);

        iTween.MoveTo(this.gameObject, arg);
    }
}
