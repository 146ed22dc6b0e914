/*
 * Shows a coin-reward dialog. Its amount, its message and which close button is visible depend on
 * the current world, sub-world and level, the active scene and whether ads were bought. Start
 * finds the buttons under the Content child, fills the texts and picks the buttons to show. The
 * click handlers then close the dialog. Crediting reads the amount back from amountText, so each
 * handler sets that text before Close parses it into the balance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System;

public class RewardedVideoDialog : Dialog {
	public Text amountText;
	public Text messageText;

	/// <summary>
	/// These are looked up by child name in Start and stay null until it runs.
	/// </summary>
	Button CloseDialog;
	//选择关卡跳过按钮
	Button CloseDialogScene;
	Button CloseRwarded;
	Text Rewardedtext;
	Button CloseLevel;
	Text LevelText;

	Button CloseGift;
	Text GiftText;
	protected override void Start () {
		base.Start();


		CloseDialog = gameObject.transform.Find("Content").Find("CloseDialog").GetComponent<Button>();
		CloseDialogScene = gameObject.transform.Find("Content").Find("CloseDialogScene").GetComponent<Button>();
		CloseRwarded = gameObject.transform.Find("Content").Find("Close").GetComponent<Button>();
		Rewardedtext = CloseRwarded.transform.Find("Text").GetComponent<Text>();
		CloseLevel = gameObject.transform.Find("Content").Find("CloseLevel").GetComponent<Button>();
		LevelText = CloseLevel.transform.Find("Text").GetComponent<Text>();
		CloseGift = gameObject.transform.Find("Content").Find("CloseGift").GetComponent<Button>();
		GiftText = CloseGift.transform.Find("Text").GetComponent<Text>();
		CloseDialog.gameObject.SetActive(false);
		CloseDialogScene.gameObject.SetActive(false);
		//第一关最后的45金币
		if((Prefs.currentWorld == 0&&Prefs.currentSubWorld == 0&&(Prefs.currentLevel == 11))|| Prefs.currentLevel == 17)
		{
			// Level 11 of the first world and sub-world, or level 17 of any world, grants 45
			// coins; CloseAd credits them and then opens the Win dialog.
			amountText.text = "45";
			messageText.text = "恭喜你!" + '\n' + "意外获得45免费金币.";
			CloseDialog.gameObject.SetActive(true);
			CloseDialog.onClick.AddListener(CloseAd);
		}
		//进入选关 世界
		if (SceneManager.GetActiveScene().name == "SelectLevel"|| SceneManager.GetActiveScene().name == "SelectWorld")
		{
			// When both cases match, these values overwrite the 45-coin texts.
			amountText.text = "25";
			messageText.text = "恭喜你!" + '\n' + "意外获得25免费金币.";
			CloseDialogScene.gameObject.SetActive(true);
			CloseDialogScene.onClick.AddListener(CloseScene);
		}
		//金币3个按钮
		CloseRwarded.gameObject.SetActive(false);
		CloseLevel.gameObject.SetActive(false);
		CloseGift.gameObject.SetActive(false);
		// One of the three coin buttons is shown below, except in the level-select scenes after
		// ads were bought, where all three stay hidden.
		if((Prefs.currentWorld == 0&&Prefs.currentSubWorld == 0&&Prefs.currentLevel == 11)&&!PlayerData.instance.IsBuyAds)
		{
			CloseLevel.gameObject.SetActive(true);
			LevelText.fontSize=18;
			CloseRwarded.gameObject.SetActive(false);
			CloseGift.gameObject.SetActive(false);
		}

		else if(Prefs.currentLevel == 17 && !PlayerData.instance.IsBuyAds){

			CloseLevel.gameObject.SetActive(true);
			LevelText.fontSize=18;
			CloseRwarded.gameObject.SetActive(false);
			CloseGift.gameObject.SetActive(false);
		}
		else if((Prefs.currentWorld == 0&&Prefs.currentSubWorld == 0&&Prefs.currentLevel == 11)|| Prefs.currentLevel == 17){

			CloseRwarded.gameObject.SetActive(true);
			Rewardedtext.fontSize=25;
			CloseLevel.gameObject.SetActive(false);
			CloseGift.gameObject.SetActive(false);
		}
		else
		{
			//选关和选世界显示礼物按钮
			if (SceneManager.GetActiveScene().name == "SelectLevel" || SceneManager.GetActiveScene().name == "SelectWorld") 
			{
				if (!PlayerData.instance.IsBuyAds) 
				{
					CloseGift.gameObject.SetActive (true);
					GiftText.fontSize = 25;
					CloseRwarded.gameObject.SetActive (false);
					CloseLevel.gameObject.SetActive (false);
					// Returning here skips the block below, which would otherwise hide the gift
					// button again in these scenes.
					return;
				}

			}
			//选关和选世界不出45金币
			if (SceneManager.GetActiveScene().name == "SelectLevel" || SceneManager.GetActiveScene().name == "SelectWorld") 
			{
				CloseRwarded.gameObject.SetActive (false);
				CloseLevel.gameObject.SetActive (false);
				CloseGift.gameObject.SetActive(false);
			}
			else{
				CloseRwarded.gameObject.SetActive (true);
				Rewardedtext.fontSize=25;
				CloseLevel.gameObject.SetActive (false);
				CloseGift.gameObject.SetActive(false);
			}
		}

	}

	void CloseScene()
	{

		// The 0 is only for display; base.Close runs the Dialog close without this class's
		// override, so nothing is credited.
		amountText.text = "0";
		messageText.text = "Congratulation!" + '\n' + "You got 0 free coins.";
		base.Close();
		CloseDialogScene.gameObject.SetActive(false);
		Sound.instance.PlayButton(Sound.Button.Default);
	}

	void CloseAd(){
		base.Close();
		// Credits explicitly because base.Close skips the crediting override; for example, the 45
		// set in Start is parsed and added here.
		CurrencyController.CreditBalance(int.Parse(amountText.text));
		Sound.instance.PlayButton(Sound.Button.Default);
		CloseDialog.gameObject.SetActive(false);
		DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
	}
	public void SetAmount(int amount){
		amountText.text = amount.ToString();
		// messageText serves as a format string, so a {0} placeholder becomes the amount, e.g. 30.
		messageText.text = string.Format(messageText.text, amount);
	}

	public void Claim() {
		Close();
		Sound.instance.PlayButton(Sound.Button.Default);
	}
	public override void Close () {
		base.Close();
		// int.Parse throws unless amountText holds a plain integer, so callers must leave a number
		// there first.
		CurrencyController.CreditBalance(int.Parse(amountText.text));
	}
	public void RewardeClose () {
		if((Prefs.currentWorld == 0&&Prefs.currentSubWorld == 0&&Prefs.currentLevel == 11)||Prefs.currentLevel == 17){
			Close();
			Sound.instance.PlayButton(Sound.Button.Default);
			DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
		}
		else if((Prefs.currentWorld == 0&&Prefs.currentSubWorld == 0&&Prefs.currentLevel == 2)&&NewGuidelinesController.instance.isPass){
			MainController.instance.OnComplete();
		}
		else{
			Close();
			Sound.instance.PlayButton(Sound.Button.Default);
		}
	}
	//点击获得90个金币
	public void LevelClose()
	{
		// Overwrites the shown amount so the Close override credits 90 instead of 45.
		amountText.text = "90";
		Debug.Log(amountText.text);
		Close();
		Sound.instance.PlayButton(Sound.Button.Default);
		DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
	}
	//点击获得20个金币
	public void GiftClose()
	{
		amountText.text = "20";
		messageText.text = "Congratulation!" + '\n' + "You got 20 free coins.";
		// Clears the daily flag and sets the next free reward 15 minutes from now in UTC, before
		// 20 is credited.
		PlayerData.instance.IsDayRewarded = false;
		FreeRewarded.instance.FreeTimeCount=DateTime.UtcNow.AddMinutes(15);
		Close();
		Sound.instance.PlayButton(Sound.Button.Default);
	}
}
