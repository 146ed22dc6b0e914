/*
 * Drives the tutorial overlays for the first three levels of world 0, subworld 0, checking state
 * every frame in Update. Level 0 darkens the screen, lifts the board and word area above the
 * overlay, and advances when text1 reads "HE" and then "THE" at mouse release. Level 1 waits for a
 * shuffle click and level 2 for a hint click. The button listeners only set flags that Update
 * reads. Each finished step clears its PlayerData flag so its block stops running, and isPass also
 * stops the level-2 block.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewGuidelinesController : MonoBehaviour
{

   private int world;//大关卡
   private int subWorld;//小关卡
   private int level;//关卡
   public Image BlackImage;
   public Image FirstGuide;
   public Image SecondGuide;
   public Image ThirdGuide;
   public Button Extraword;
   public Button Shuffle;
   public Button Hint;

   public Text text1;
   /// <summary>
   /// Both flags are set by the listeners added in Start and read by Update.
   /// </summary>
   private  bool isHint;//是否使用过提示
   private bool isShuffle;//是否使用过刷新

   public GameObject pan;
   public GameObject LineDrawer;
   public Image Finger1;
   public Image Finger2;
   public Image Finger3;
   public Image Finger4;
   public GameObject Rewarded;
   private Text RewardedAmount;
   private Text RewardedMessage;
    private Text RewardedClose;
   public GameObject wordRegion;
   public GameObject wordRegions;
   public Image SceneEffect;
    
    /// <summary>
    /// Set when the level-2 guide ends; together with ThirdOpen being cleared, it keeps that block
    /// from running again.
    /// </summary>
    public bool isPass;
   
    
   public  static NewGuidelinesController instance;
   // Use this for initialization
   void Awake()
   {
       // The most recently awakened copy becomes the shared instance.
       instance = this;
   }

   void Start()
   {
    //得到关卡
     level = Prefs.currentLevel;
     subWorld = Prefs.currentSubWorld;
     world = Prefs.currentWorld;
     //添加点击事件
     Hint.onClick.AddListener(OnclickHint);
     Shuffle.onClick.AddListener(OnclickShuffle);
     //提示词汇框
        RewardedAmount =Rewarded.transform.Find("Content").Find("Icon").Find("Amount").GetComponent<Text>();
        RewardedMessage = Rewarded.transform.Find("Content").Find("Message").GetComponent<Text>();
        RewardedClose = Rewarded.transform.Find("Content").Find("Close").Find("Text").GetComponent<Text>();
   
   }
   // Update is called once per frame
   void Update()
   {

       //判断是否为第一关
       if (world == 0 && subWorld == 0 && level == 0&&PlayerData.instance.FirstOpenOne)
       {
           BlackImage.gameObject.SetActive(true);
           FirstGuide.gameObject.SetActive(true);
           LineDrawer.gameObject.SetActive(true);
           Finger1.gameObject.SetActive(true);
           // The high sibling indices draw the board and then the scene effect above the dark
           // overlay.
           pan.transform.SetSiblingIndex(99);
           SceneEffect.transform.SetSiblingIndex(100);
           //控制按钮的显示
           Extraword.gameObject.SetActive(false);
           Shuffle.gameObject.SetActive(false);
           Hint.gameObject.SetActive(false);
           // Moving the word area under the board lifts it above the overlay as well.
           wordRegions.transform.parent = pan.transform;
           
           //当显示HE并且点击时
           if (text1.text == "HE" && Input.GetMouseButtonUp(0))
           {
               Finger1.gameObject.SetActive(false);
               // Clearing the flag stops this block, so the new prompt text is not overwritten on
               // the next frame.
               PlayerData.instance.FirstOpenOne = false;
               Finger4.gameObject.SetActive(true);
               FirstGuide.gameObject.transform.Find("Text").GetComponent<Text>().text ="滑动 'THE'"+'\n'+"去组成一个单词";
           }      
       }

       if (world == 0 && subWorld == 0 && level == 0 && PlayerData.instance.FirstOpenTwo)
       {
            // This step only acts on THE at mouse release. It removes the overlay and returns the
            // word area to its own parent.
            if (text1.text == "THE" && Input.GetMouseButtonUp(0))
            {
                Finger4.gameObject.SetActive(false);
                BlackImage.gameObject.SetActive(false);
                FirstGuide.gameObject.SetActive(false);
                wordRegions.transform.parent = wordRegion.transform;
                PlayerData.instance.FirstOpenTwo = false;
            }     

       }
       //判断是否为第二关
       if (world == 0 && subWorld == 0 && level == 1 &&PlayerData.instance.SecondOpen)
       {
           BlackImage.gameObject.SetActive(true);
           LineDrawer.gameObject.SetActive(false);
           SecondGuide.gameObject.SetActive(true);
           Finger2.gameObject.SetActive(true);
           pan.transform.SetSiblingIndex(100);
           SceneEffect.transform.SetSiblingIndex(101);
           //控制按钮的显示
           Extraword.gameObject.SetActive(false);
           // Here the shuffle button stays visible and is raised above the overlay, while the hint
           // button is hidden.
           Shuffle.transform.SetSiblingIndex(100);
           Hint.gameObject.SetActive(false);

           // isShuffle is set by the shuffle listener, so the guide closes on the first frame
           // after a click.
           if (isShuffle)
           {
               BlackImage.gameObject.SetActive(false);
               LineDrawer.gameObject.SetActive(true);
               SecondGuide.gameObject.SetActive(false);
               Finger2.gameObject.SetActive(false);
               PlayerData.instance.SecondOpen = false;
           }    
       }

       //判断是否为第三关
       if (world == 0 && subWorld == 0 && level == 2 && PlayerData.instance.ThirdOpen&&!isPass)
       {
           BlackImage.gameObject.SetActive(true);
           LineDrawer.gameObject.SetActive(false);
           
           ThirdGuide.gameObject.SetActive(true);
           Finger3.gameObject.SetActive(true);
           //控制按钮的显示
           Extraword.gameObject.SetActive(false);
           Shuffle.gameObject.SetActive(false);
           // The word area goes under the hint button here, so it is raised with the button above
           // the overlay.
           wordRegions.transform.parent = Hint.transform;

           Hint.transform.SetSiblingIndex(100);
           SceneEffect.transform.SetSiblingIndex(101);
           // The reward popup texts are rewritten on every frame while this block runs.
           RewardedAmount.text = "200";
           RewardedMessage.text = "恭喜你!"+'\n'+"你有200个免费的硬币.";
           RewardedClose.text = "OK";


           // A hint click restores the hidden buttons and the line drawer, then ends the guide.
           if (isHint)
           {
               BlackImage.gameObject.SetActive(false);
               LineDrawer.gameObject.SetActive(true);
               ThirdGuide.gameObject.SetActive(false);
               Finger3.gameObject.SetActive(false);
               Shuffle.gameObject.SetActive(true);
               Extraword.gameObject.SetActive(true);
               wordRegions.transform.parent = wordRegion.transform;
               PlayerData.instance.ThirdOpen = false;

                isPass = true;
           }

           
       }

   }

   /// <summary>
   /// Only records the click; Update reacts to it on the next frame.
   /// </summary>
   public void OnclickHint()
   {
       isHint = true;
   }

   public void OnclickShuffle()
   {
       isShuffle = true;
   }

  
}
