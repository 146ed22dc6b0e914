/*
 * Moves the object with iTween from its local position to targetPos and back, ping-ponging
 * indefinitely, starting as soon as Start runs.
 */
using System.Collections;
using UnityEngine;

public class FingerMoveSec : MonoBehaviour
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
        // delay is the number of seconds before the tween begins; Start passes 0, so the motion
        // begins at once.
        arg.Add("delay", delay);
        arg.Add("time", animationDuration);
        arg.Add("looptype", iTween.LoopType.pingPong);
        arg.Add("easetype", "easeInOutSine");
        arg.Add("oncompletetarget", this.gameObject);

        iTween.MoveTo(this.gameObject, arg);
    }
}
