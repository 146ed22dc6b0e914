/*
 * Clicking loads the scene at sceneIndex through ChangeScene, after the base click handling runs.
 */
using UnityEngine;

public class BackToScene : MyButton {
    public int sceneIndex;
    public bool useScreenFader = false;

    public bool useKeyCode = false;
    public KeyCode keyCode = KeyCode.Escape;

    public override void OnButtonClick ()
    {
        base.OnButtonClick ();
        ChangeScene.instance.OnClick (sceneIndex);
    }

    void Update() {
        // The dialog check keeps the key from leaving the scene while a dialog is open.
        if (useKeyCode && Input.GetKeyDown(keyCode) && !DialogController.instance.IsDialogShowing()) {
            OnButtonClick ();
        }
    }
}
