/*
 * Shows the overlay image while dialogs are open and hides it when they close, following the
 * dialog controller's events; a scene load hides it too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogOverlay : MonoBehaviour
{
    Image overlay;

    void Awake()
    {
        // Cached in Awake so the image exists before any event handler or scene-load callback
        // touches it.
        overlay = GetComponent<Image>();
    }

    void Start()
    {
        DialogController.instance.onDialogsOpened += OnDialogOpened;
        DialogController.instance.onDialogsClosed += OnDialogClosed;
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
        overlay.enabled = false;
    }

    void OnDialogOpened()
    {
        overlay.enabled = true;
    }

    void OnDialogClosed()
    {
        overlay.enabled = false;
    }

    void OnDestroy()
    {
        DialogController.instance.onDialogsOpened -= OnDialogOpened;
        DialogController.instance.onDialogsClosed -= OnDialogClosed;
    }
}
