using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of scripted buttons: a click on this object's Button calls OnButtonClick.
/// </summary>
public class MyButton : MonoBehaviour
{
    protected virtual void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnButtonClick);
    }

    public virtual void OnButtonClick()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
    }
}
