/*
 * Gives this object a pop-in when it starts: scaleTo flattens its X and Y scale to zero at once,
 * and iTween's completion message then runs ScaleEnd, which grows it back to full size over 0.8
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class PanScale : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        scaleTo();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void scaleTo()
    {
        Hashtable hash = new Hashtable();
        hash.Add("scale", new Vector3(0, 0, 1));
        hash.Add("time", 0);
        hash.Add("loopType", iTween.LoopType.none);
        hash.Add("oncomplete", "ScaleEnd");
        iTween.ScaleTo(gameObject, hash);
    }

    void ScaleEnd()
    {
        Hashtable hash = new Hashtable();
        hash.Add("scale", new Vector3(1, 1, 1));
        hash.Add("time", 0.8);
        hash.Add("loopType", iTween.LoopType.none);
        hash.Add("oncomplete", "ScaleOver");
        iTween.ScaleTo(gameObject, hash);
    }
}
