/*
 * Flashes LightImage for one second every 15 seconds, keeping the countdown in PlayerPrefs under
 * the WaitTime key.
 */
using UnityEngine;
using System.Collections;

public class HintHighLight : MonoBehaviour {

	public GameObject LightImage;

	float _waitTime;

	public static string WAITTIME = "WaitTime";


	public float WaitTime 
	{

		get 
		{
			_waitTime = PlayerPrefs.HasKey (WAITTIME) ? PlayerPrefs.GetFloat (WAITTIME) : 0;
			return _waitTime;
		}
		set 
		{
			_waitTime = value;
			PlayerPrefs.SetFloat (WAITTIME, _waitTime);
		} 
	}


	public static HintHighLight instance;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		WaitTime = 15;
		LightImage.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each decrement reads and writes PlayerPrefs through the property. The countdown is reset
		// to 15 before the flash, so Update does not retrigger while the coroutine runs.
		WaitTime -= Time.deltaTime;
		if (WaitTime <= 0.2f) 
		{
			WaitTime = 15;
			Debug.Log (WaitTime+"123456");
			LightImage.SetActive (true);
			StartCoroutine (WaitImage ());
		}
	}

	IEnumerator WaitImage()
	{
		yield return new WaitForSeconds (1f);
		LightImage.SetActive (false);
	}
}
