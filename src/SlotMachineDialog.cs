/*
 * A dialog reached through a static instance, whose OnQuit closes it.
 */
using UnityEngine;

public class SlotMachineDialog : Dialog
{

	public static SlotMachineDialog instance;

	protected override void Start()
	{
		base.Start();

	}
	void Awake() 
	{
		instance = this;
	}
	public void OnQuit()
	{
		Close ();
	}
}
