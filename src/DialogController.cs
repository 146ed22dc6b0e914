/*
 * Keeps a list of open dialogs with the newest last. ShowDialog instantiates the prefab for a
 * DialogType under this object and appends it; Dialog.Close reports back through OnDialogClosed,
 * which removes it. onDialogsOpened fires when the count goes from zero to one, and
 * onDialogsClosed when it drops back to zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogController : MonoBehaviour
{
    public static DialogController instance;

    // One prefab per DialogType, indexed by (int)type.
    public Dialog[] baseDialogs;

    public System.Action onDialogsOpened;
    public System.Action onDialogsClosed;

    private List<Dialog> dialogs = new List<Dialog>();

    void Awake()
    {
        instance = this;
    }

    public void ShowDialog(DialogType type, DialogShow option)
    {
        if (option == DialogShow.DONT_SHOW_IF_OTHERS_SHOWING && IsDialogShowing())
        {
            return;
        }
        if (option == DialogShow.REPLACE_CURRENT)
        {
            // With one dialog open, REPLACE_CURRENT fires onDialogsClosed as the count reaches 0,
            // then onDialogsOpened once the new one is added.
            CloseCurrentDialog();
        }

        // A fresh copy each time, so every dialog starts from the prefab's state.
        Dialog dialog = Instantiate(baseDialogs[(int)type]);
        dialog.transform.SetParent(transform, false);
        dialogs.Add(dialog);

        if (dialogs.Count == 1 && onDialogsOpened != null)
        {
            onDialogsOpened();
        }
    }

    public bool IsDialogShowing()
    {
        return dialogs.Count > 0;
    }

    void CloseCurrentDialog()
    {
        if (dialogs.Count > 0)
        {
            dialogs[dialogs.Count - 1].Close();
        }
    }

    /// <summary>
    /// Called by Dialog.Close.
    /// </summary>
    public void OnDialogClosed(Dialog dialog)
    {
        // A dialog not in the list, or one already removed, returns early without firing
        // onDialogsClosed.
        if (!dialogs.Remove(dialog))
        {
            return;
        }
        if (dialogs.Count == 0 && onDialogsClosed != null)
        {
            onDialogsClosed();
        }
    }
}
