/*
 * Points the canvas on this object at the current main camera at start and after every scene load,
 * so it keeps a rendering camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DDOLCameraUI : MonoBehaviour
{

    void Start()
    {
        SetCamera();
    }

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading( Scene scene, LoadSceneMode mode )
	{
        SetCamera();
	}

    void SetCamera()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }
}
