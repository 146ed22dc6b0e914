/*
 * Offers a shared helper, reached through the static instance, that uses iTween to scale a given
 * object back to (1,1,1) over 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class ScaleToNormal : MonoBehaviour {

	public static ScaleToNormal instance;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void OneToNor(GameObject gameobject)
	{
		Hashtable hash = new Hashtable ();
		hash.Add ("scale", new Vector3 (1, 1, 1));
		hash.Add ("time", 0.2f);
		hash.Add ("loopType", iTween.LoopType.none);
		iTween.ScaleTo (gameobject, hash);
	}

}
