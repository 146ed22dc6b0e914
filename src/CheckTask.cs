/*
 * Shows either of two UI images on request and hides it again after three seconds: each Show
 * method enables its image's GameObject and starts a coroutine that disables that same object
 * after the delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class CheckTask : MonoBehaviour
{
    public Image FirstImage;
    public Image SecondImage;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ShowFirstImage()
    {
        FirstImage.gameObject.SetActive(true);

        StartCoroutine(wait());
    }

    public void ShowSecondImage()
    {
        SecondImage.gameObject.SetActive(true);

        StartCoroutine(waitTwo());
    }

    private IEnumerator wait()
    {
        // WaitForSeconds counts scaled time, so a zero time scale keeps the image visible.
        yield return new WaitForSeconds(3);

        FirstImage.gameObject.SetActive(false);
    }

    private IEnumerator waitTwo()
    {
        yield return new WaitForSeconds(3);

        SecondImage.gameObject.SetActive(false);
    }
}
