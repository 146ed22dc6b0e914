/*
 * Runs a three-reel slot machine built from ScrollRects and pays its prize in currency. After
 * StartSlotMachine, Update scrolls every reel down and snaps them back to the top for two laps,
 * counted by i. On the third pass it draws one roll, guarded by j, picks a prize tier, clamps each
 * reel at a stop from itemName and builds AddOne from the same indices. OnClickOk and OnClickClose
 * pay AddOne through RewardedSlot. They use the level, IsBuyAds and the saved HasWatch flag to
 * choose whether to close, show the Win dialog or offer a replay.
 */
using System.Collections;
using System.Collections.Generic;
using BelnoMex.RendaLia;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ZKWCryptoPlayerPrefs;

public class TestScroll : MonoBehaviour
{
 
    /// <summary>
    /// Saved in PlayerPrefs, so whether the replay was taken outlasts the dialog closing and
    /// reopening.
    /// </summary>
    public static string HASWATCH = "HasWatch";
    bool _hasWatch;


	//	Ã¿´ÎÌáÊ¾µÄ¸´ÖÆµã
	public ScrollRect MyScrollOne;
	public ScrollRect MyScrollTwo;
	public ScrollRect MyScrollThree;
    public Image Gold;
    public Image GoldOne;
    public Image GoldTwo;
    public GameObject EffectGlod;
    bool isImage;

    // Add any number you want to the array
    float [] itemName = {0, .113f, .223f, .333f, .445f, .560f, .669f, .780f, .89f, 1 };
	/// <summary>
	/// Reel speed in normalized units per second: one lap from 1 down to 0.1 takes 0.9 / 1.2 = 0.75
	/// s, so the two wrap laps last about 1.5 s.
	/// </summary>
	public float damping = 1.2f;
	/// <summary>
	/// i counts finished laps and j marks that the roll has been drawn; neither is reset in this
	/// class.
	/// </summary>
	private int i;
	private int j;
	bool _start;

	float TagOneOne;
	float TagOneTwo;
	float TagOneThree;
	float TagOne;
	float TagTwo;
	float TagThree;
	float TagFour;

    int radomCount;
    public bool HasWatch
    {
        get
        {
            return PlayerPrefs.HasKey(HASWATCH) ? PlayerPrefs.GetInt(HASWATCH) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(HASWATCH, value ? 1 : 0);
        }
    }
    /// <summary>
    /// Indices into itemName; their ranges limit which digits each tier can show, e.g. two in 1..3
    /// gives a hundreds digit of 6 to 8.
    /// </summary>
    int first;
    int two;
    int three;
    int four;
    int five;
    int six;
    int Seven;
    public Button StartButton;
    public Button OkButton;
    public Button CloseButton;
    public Button AgaginButton;
    void Start()
    {
        StartButton.gameObject.SetActive(true);
        OkButton.gameObject.SetActive(false);
        AgaginButton.gameObject.SetActive(false);
        EffectGlod.SetActive(false);
        Gold.gameObject.SetActive(false);
        isImage = true;
        
    }
    int AddOne;
    void Update ()
	{
		// Wrap laps: all three reels move together and, clamped to 0..1, jump back to the top when
		// the first passes 0.1, which adds a lap.
		if(_start&&i<2)
		{
			float tagOne = Time.deltaTime * damping ;
			float tagTwo = Time.deltaTime * damping;
			float tagThree = Time.deltaTime * damping ;
			MyScrollOne.verticalNormalizedPosition -= tagOne;
			MyScrollTwo.verticalNormalizedPosition -= tagTwo;
			MyScrollThree.verticalNormalizedPosition -= tagThree;

			MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, 0, 1);
			MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, 0, 1);
			MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, 0, 1);

			if(MyScrollOne.verticalNormalizedPosition <= 0.1)
			{
				MyScrollOne.verticalNormalizedPosition =1;
				MyScrollTwo.verticalNormalizedPosition =1;
				MyScrollThree.verticalNormalizedPosition =1;
				i++;
			}
		}

		else if(i==2) 
		{
			// Final pass: runs every frame once i reaches 2, without checking _start, and keeps
			// lowering each reel until its Clamp lower bound holds it.
			float tagOne = Time.deltaTime * damping;
			float tagTwo = Time.deltaTime * damping;
			float tagThree = Time.deltaTime * damping;
			MyScrollOne.verticalNormalizedPosition -= tagOne;
			MyScrollTwo.verticalNormalizedPosition -= tagTwo;
			MyScrollThree.verticalNormalizedPosition -= tagThree;
			if(j==0)
			{
                // Drawn once: Random.Range with ints excludes the max, so radomCount is 0..9999
                // and the index ranges below are likewise upper-exclusive, e.g. first is 0..9.
                radomCount = Random.Range(0, 10000);
                Debug.Log(radomCount);
				first = UnityEngine.Random.Range(0,10);
				two = UnityEngine.Random.Range(1,4);
				three = UnityEngine.Random.Range(4,6);
				four = UnityEngine.Random.Range(6,8);
				five = UnityEngine.Random.Range(0,5);
				six = UnityEngine.Random.Range(5,9);
				Seven = UnityEngine.Random.Range(0,10);
				TagOne = itemName[first];
				TagTwo = itemName[two];
				TagThree = itemName[three];
				TagOneOne = itemName[four];
				TagOneTwo = itemName[five];
				TagOneThree = itemName[six];
				TagFour = itemName[Seven];
				j = 1;
                StartButton.gameObject.SetActive(false);
                OkButton.gameObject.SetActive(true);
            }
			// Tiers by radomCount out of 10,000: 9999 (1), 9995-9998 (4), 9986-9994 (9), 9974-9985
			// (12), 9950-9973 (24), 8000-9949 (1950), otherwise 8000. In the first five, reel two
			// stops at TagOne and reel three at TagFour, and reel one's stop sets the hundreds
			// digit.
			if(radomCount==9999)
			{
				MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, 0, 1);
				MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOne, 1);
				MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagFour, 1);
                Debug.Log(900 + (9 - first) * 10 + (9 - Seven));
                // Example: first 3 and Seven 7 give 900 + 60 + 2 = 962; reel one has bound 0, so
                // it runs to the bottom stop, digit 9.
                AddOne = 900 + (9 - first) * 10 + (9 - Seven);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else if(radomCount>=9995&&radomCount<=9998)
            {
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, TagTwo, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOne, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagFour, 1);
                Debug.Log((9-two)*100+ (9 - first) * 10 + (9 - Seven));
                // two 2, first 0 and Seven 9 give 700 + 90 + 0 = 790.
                AddOne = (9 - two) * 100 + (9 - first) * 10 + (9 - Seven);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else if(radomCount >= 9986 && radomCount <= 9994)
            {
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, TagThree, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOne, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagFour, 1);
                Debug.Log((9 - three) * 100  + (9 - first) * 10 + (9 - Seven));
                AddOne = (9 - three) * 100 + (9 - first) * 10 + (9 - Seven);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else if(radomCount>=9974&& radomCount<=9985)
            {
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, TagOneOne, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOne, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagFour, 1);
                
                Debug.Log((9 - four) * 100 + (9 - first) * 10 + (9 - Seven));
                AddOne = (9 - four) * 100 + (9 - first) * 10 + (9 - Seven);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else if(radomCount >= 9950 && radomCount <= 9973)
            {
                // The fixed bound .895 lies just above itemName[8] = .89, and index 8 is digit 1,
                // matching the 100 added below.
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, .895f, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOne, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagFour, 1);
                Debug.Log(100 + (9 - first) * 10 + (9 - Seven));
                AddOne = 100 + (9 - first) * 10 + (9 - Seven);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else if(radomCount >= 8000 && radomCount<= 9949)
            {
                // Two-digit tiers: Clamp(x, 1, 1) pins reel one at the top, reel two stops at
                // TagOneTwo and reel three at TagOne. five 4 and first 9 give 50 + 0 = 50.
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, 1, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition,TagOneTwo, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagOne, 1);
                Debug.Log((9 - five) * 10 + (9 - first));
                AddOne = (9 - five) * 10 + (9 - first);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
            else
            {
                // six is 5..8, so this most common tier pays 10 to 49; every tier pays at least
                // 10, so AddOne is 0 only before a roll.
                MyScrollOne.verticalNormalizedPosition = Mathf.Clamp(MyScrollOne.verticalNormalizedPosition, 1, 1);
                MyScrollTwo.verticalNormalizedPosition = Mathf.Clamp(MyScrollTwo.verticalNormalizedPosition, TagOneThree, 1);
                MyScrollThree.verticalNormalizedPosition = Mathf.Clamp(MyScrollThree.verticalNormalizedPosition, TagOne, 1);
                Debug.Log((9 - six) * 10 + (9 - first));
                AddOne = (9 - six) * 10 + (9 - first);
                Debug.Log(AddOne);
                StartCoroutine(WaitGold());
            }
        }
	}

    public void StartSlotMachine()
    {
        _start = true;
    }



    public void OnClickOk()
    {
        

        // StartCoroutine runs RewardedSlot up to its first yield at once, so the balance is
        // credited before the dialog logic below.
        StartCoroutine(RewardedSlot(AddOne));
        // On world 0, subworld 0, level 11, or on level 17 in any world, the slot leads on to the
        // Win dialog, possibly after a replay.
        if ((Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 11) || Prefs.currentLevel == 17)
        {
            if (!PlayerData.instance.IsBuyAds)
            {
                // Without bought ads, the first OK swaps itself for the Again button; after the
                // replay (HasWatch true) OK closes, shows Win and clears HasWatch for next time.
                if (!HasWatch)
                {
                    OkButton.gameObject.SetActive(false);
                    AgaginButton.gameObject.SetActive(true);
                }
                else
                {
                    if (HasWatch)
                    {
                        SlotMachineDialog.instance.OnQuit();
                        DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
                        HasWatch = false;
                    }

                }
            }
            else
            {
                // With ads bought, OK shows Win unless HasWatch is already set, in which case it
                // only closes.
                if (!HasWatch)
                {
                    SlotMachineDialog.instance.OnQuit();
                    DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
                }
                else
                {
                    SlotMachineDialog.instance.OnQuit();                   
                }
             
            }
        }

        else
        {
            SlotMachineDialog.instance.OnQuit();
        }


    }

    /// <summary>
    /// Credits add and clears IsSlot; the yield only ends the coroutine after its first step.
    /// </summary>
    IEnumerator RewardedSlot(int add)
    {
        CurrencyController.CreditBalance(add);
        FirstSceneController.instance.IsSlot = false;
        yield return 1;
      
    }

    /// <summary>
    /// In the Home scene closing always quits; it pays the prize only if one was rolled and
    /// otherwise marks the slot as still pending. A prize already paid by OK (the OK button is
    /// then hidden) is not paid again.
    /// </summary>
    public void OnClickClose()
    {      
        if (AddOne > 0 && SceneManager.GetActiveScene().name=="Home" )
        {
            if (OkButton.gameObject.activeSelf) StartCoroutine(RewardedSlot(AddOne));
            SlotMachineDialog.instance.OnQuit();
            return;
        }
        else
        {
            if (AddOne<=0&&SceneManager.GetActiveScene().name== "Home")
            {
                SlotMachineDialog.instance.OnQuit();
                FirstSceneController.instance.IsSlot = true;                
                return;
            }
        }
        // && binds tighter than ||, so level 17 enters this branch whatever AddOne or the world
        // is.
        if (AddOne > 0 && Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 11 || Prefs.currentLevel == 17)
        {
            Debug.Log("走这个");
            if (OkButton.gameObject.activeSelf) StartCoroutine(RewardedSlot(AddOne));
            SlotMachineDialog.instance.OnQuit();
            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        }     
    }

    /// <summary>
    /// Sets HasWatch before quitting and asking for a new SlotMachine dialog, so the next OnClickOk
    /// on these levels closes to Win.
    /// </summary>
    public void OnClickAgain()
    {
        HasWatch = true;
        SlotMachineDialog.instance.OnQuit();
        DialogController.instance.ShowDialog(DialogType.SlotMachine, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
    }

    IEnumerator WaitGold()
    {        
        // Waits 0.5 s, then shows the effect and Gold; CrossFadeAlpha(0, 0) sets alpha to zero at
        // once so the 2 s fade to 1 starts from invisible.
        yield return new WaitForSeconds(.5f);
        EffectGlod.SetActive(true);        
        Gold.gameObject.SetActive(true);
        // isImage is cleared after the first fade, so later WaitGold runs only re-enable the
        // objects.
        if (isImage)
        {
            Gold.GetComponent<Graphic>().CrossFadeAlpha(0, 0, false);
            Gold.GetComponent<Graphic>().CrossFadeAlpha(1, 2, false);
            GoldOne.GetComponent<Graphic>().CrossFadeAlpha(0, 0, false);
            GoldOne.GetComponent<Graphic>().CrossFadeAlpha(1, 2, false);
            GoldTwo.GetComponent<Graphic>().CrossFadeAlpha(0, 0, false);
            GoldTwo.GetComponent<Graphic>().CrossFadeAlpha(1, 2, false);
            isImage = false;
        }
       
    }
}
