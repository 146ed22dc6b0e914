/*
 * Shows a chain of gift buttons driven by TaskManager flags and records when each gift becomes the
 * current one. Start stamps a UTC time into PlayerData for whichever gift is current. Update
 * re-derives every frame which of the three button objects is active. CloseGift hides the gift
 * panel and may reopen the Win dialog.
 */
using UnityEngine;
using System;


public class GiftController : MonoBehaviour 
{


	public GameObject NoviceGift;
	public GameObject NoveicGift;

	public GameObject NomOneGift;
	public GameObject NomTwoGift;



	void Start () 
	{
		// These conditions mirror Update: a later gift counts as current only once the gift before
		// it is no longer pending.
		if (TaskManager.instance.IsNoviceGift) 
		{
			PlayerData.instance.firstStartTime = DateTime.UtcNow;
		}
		if (TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNoviceGift) 
		{
			PlayerData.instance.firstOneTime = DateTime.UtcNow;
		}
		if (TaskManager.instance.IsNomTwoGift && !TaskManager.instance.IsNomOneGift) 
		{
			PlayerData.instance.firstTwoTime = DateTime.UtcNow;
		}
	}

	void Update () 
	{
		// Every button is switched off first and then only the current one is switched back on.
		// For example, with IsNoviceGift and IsNomOneGift both true, only NoveicGift ends up
		// active.
		if (!TaskManager.instance.IsNoviceGift) 
		{
			NoveicGift.SetActive(false);
		}
		if (!TaskManager.instance.IsNomOneGift) 
		{
			NomOneGift.SetActive(false);
		}
		if (!TaskManager.instance.IsNomTwoGift) 
		{
			NomTwoGift.SetActive(false);
		}
		if (TaskManager.instance.IsNoviceGift)
		{
			NoveicGift.SetActive(true);
		}
		if (TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNoviceGift)
		{
			NomOneGift.SetActive(true);
		} 
		if (TaskManager.instance.IsNomTwoGift && !TaskManager.instance.IsNomOneGift) 
		{
			NomTwoGift.SetActive(true);
		}
	}


	public void OpenGift()
	{
		NoviceGift.SetActive(true);
	}
	//关闭新手礼包
	public void CloseGift()
	{
		NoviceGift.SetActive(false);
		// Each Win path clears its own flag before showing the dialog, so the dialog reopens only
		// once per flag.
		if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 9 && TaskManager.instance.BackWin) 
		{
			TaskManager.instance.BackWin = false;
			DialogController.instance.ShowDialog (DialogType.Win, DialogShow.REPLACE_CURRENT);
		} 
		else 
		{
			if (!TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNomTwoGift && TaskManager.instance.IsNoviceGift) 
			{
				if (TaskManager.instance.IsBackWin) 
				{
					TaskManager.instance.IsBackWin = false;
					DialogController.instance.ShowDialog (DialogType.Win, DialogShow.REPLACE_CURRENT);
				}
			} 
			else 
			{
				if (TaskManager.instance.IsNomOneGift || TaskManager.instance.IsNomTwoGift) 
				{
					if (!TaskManager.instance.IsNoviceGift) 
					{
						if (TaskManager.instance.IsBackWin) 
						{
							TaskManager.instance.IsBackWin = false;
							DialogController.instance.ShowDialog (DialogType.Win, DialogShow.REPLACE_CURRENT);
						}
					}

				}
			}
		}

	}




}
