using UnityEngine;

/// <summary>
/// Base of the dialogs that DialogController shows.
/// </summary>
public class Dialog : MonoBehaviour
{
    protected virtual void Start()
    {
    }

    public virtual void Close()
    {
        if (DialogController.instance != null)
        {
            DialogController.instance.OnDialogClosed(this);
        }
        Destroy(gameObject);
    }
}
