/*
 * Scales word objects with iTween: ToScale enlarges one object to 1.15 in X and Y over 0.2 s, and
 * ToNum returns each child of this transform to scale 1 over 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WordScale : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to whichever WordScale awoke last.
    /// </summary>
    public static WordScale instance;

    List<Transform> lst = new List<Transform>();
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
              
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ToScale(GameObject game)
    {
        Hashtable hash = new Hashtable();
        hash.Add("scale", new Vector3(1.15f, 1.15f, 1f));
        hash.Add("time", .2f);
        hash.Add("loopType", iTween.LoopType.none);
        iTween.ScaleTo(game, hash);
    }

    public void ToNum()
    {
        // lst is not cleared between calls, so children already added are listed and tweened
        // again.
        foreach (Transform word in transform)
        {
            lst.Add(word);
        }
        for(int i = 0; i < lst.Count; i++)
        {
            Hashtable hash = new Hashtable();
            hash.Add("scale", new Vector3(1f, 1f, 1f));
            hash.Add("time", .2f);
            hash.Add("loopType", iTween.LoopType.none);
            iTween.ScaleTo(lst[i].gameObject, hash);
        }
        
    }

}
