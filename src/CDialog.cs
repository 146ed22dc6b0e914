/*
 * The OK dialog runs its optional callback, plays the button sound and closes; the quit dialog
 * makes Yes exit the application.
 */
using UnityEngine;

public class OkDialog : Dialog
{
	public System.Action onOkClick;
	public virtual void OnOkClick()
	{
		if (onOkClick != null)
		{
			onOkClick();
		}
        Sound.instance.PlayButton(Sound.Button.Default);
        Close();
	}
}
public class QuitGameDialog : YesNoDialog
{
	protected override void Start ()
	{
		base.Start();
		onYesClick = Quit;
	}
	void Quit ()
	{
		Application.Quit();
	}
}
