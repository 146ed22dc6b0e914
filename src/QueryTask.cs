/*
 * Shows at most one of two images at a time: both start hidden, and FirstImage or SecondImage
 * turns its own image on while turning the other off.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QueryTask : MonoBehaviour {

    public Image First;
    public Image Second;

    // Use this for initialization
    void Start () {
        First.gameObject.SetActive(false);
        Second.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void FirstImage()
    {
        First.gameObject.SetActive(true);
        Second.gameObject.SetActive(false);
    }

    public void SecondImage()
    {
        First.gameObject.SetActive(false);
        Second.gameObject.SetActive(true);
    }
}
