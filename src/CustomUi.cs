/*
 * Level-select panel for a 40-level mode split into four chapters of ten. Start loads the unlock
 * count and per-level best scores from PlayerPrefs, builds ten level buttons for the current
 * chapter, and wires the chapter arrows and the Next button. The arrows and the unlock methods
 * relabel those same buttons through FlashItem. Choosing a level (ClickCum) or Next (NextCum)
 * checks the heart count in MainInfro, then writes the mode, level and scene into MainInfro,
 * spawns Preload under BigMap and hides this panel. ClickCum sometimes opens a fight-gift panel
 * first and keeps the choice in temp_Them/temp_Num for handle_Suc_into_Game__first.
 */
using UnityEngine;


public class CustomUi : MonoBehaviour {
  
    public static CustomUi instance;

    public GameObject gift_To_Lock_obj;
    public gift_To_Lock  gift_To_Lock_script;

    public GameObject fight_gift_ctrl_02_obj;
    public fight_gift_ctrl_02 fight_gift_ctrl_02_script;

    public GameObject mainpanel_obj_02;
    

    //preload
	private GameObject Preload;
    //面板
    private GameObject BigMap;
    

    //主按鈕
    private GameObject Next_Button;

    //关卡的条目
    private GameObject item;
    private GameObject itemview;
    //主要控制条目的滚动
    private GameObject CLeft;
    private GameObject CRight;

    //各个分数
    private GameObject[] ButList;
    /// <summary>
    /// enter uses these two to pick a level inside the chapter: KeyNumCom counts rows of five and
    /// KeyNumRaw is the position within a row.
    /// </summary>
    private int KeyNumRaw;
    private int KeyNumCom;
    
    //第几章
    private UILabel title;

    //关卡最大分数
    int [] Scour;
    //已解锁关卡
    int UnlockNum;
    //当前章节
    int ThemNum;
    //控制曾经进入过游戏；
    bool isOk;
    public GameObject gift_lcok_panel;
    public GameObject gift_Level_panel;

    /// <summary>
    /// ClickCum shows this when no heart is left and the infinite-heart flag is not set.
    /// </summary>
    public GameObject panel_HeartAdd;

    /// <summary>
    /// Passed to the heart panel as the panel to return to; lock_but also reactivates and centers
    /// it.
    /// </summary>
    public GameObject mainpanel_obj;


    /// <summary>
    /// Swaps mainpanel_obj_02 for the fight-gift panel; ClickCum calls this on about one level
    /// click in three.
    /// </summary>
    public void show_fight_gift() {
        fight_gift_ctrl_02_obj.SetActive(true);
        mainpanel_obj_02.SetActive(false);
    }

    /// <summary>
    /// Makes the same swap for the unlock-gift panel, which is reached through UnlockAll.
    /// </summary>
    public void show_lock_gift()
    {
        gift_To_Lock_obj.SetActive(true);
        mainpanel_obj_02.SetActive(false);
    }

    public void assign_customUi(CustomUi C_Ui) {
        fight_gift_ctrl_02_script.assign_CustomUi(C_Ui);
    }

    /// <summary>
    /// Called first in Start, so the fight-gift script receives this instance before its panel can
    /// be opened.
    /// </summary>
    private void assign_fight_gift() {
        assign_customUi(this);
    }

    public void assign_lkcustomUi(CustomUi C_Ui)
    {
        gift_To_Lock_script.assign_lkcustomUi(C_Ui);
    }

    /// <summary>
    /// Makes the same hand-off to the unlock-gift script, also from Start.
    /// </summary>
    private void assign_lock_gift()
    {
        assign_lkcustomUi(this);
    }


    /// <summary>
    /// The steps run in a fixed order: Preload, BigMap, the scores and ThemNum must be set before
    /// CreatItem and SetTitle use them. isOk turns true only after the buttons exist, and ClickCum
    /// needs it before it will start a level.
    /// </summary>
    void Start () {

        assign_fight_gift();
        assign_lock_gift();

		Preload = (GameObject)Resources.Load("UI/Preload");
        BigMap=GameObject.Find("BigMap");
        Next_Button = GameObject.Find("Next_Button");
        title = GameObject.Find("CusTitle").GetComponent<UILabel>();
        // UnlockNum counts unlocked levels and defaults to 1, so a first run opens only level 1. A
        // 0-based level index i is open when i < UnlockNum.
        UnlockNum = PlayerPrefs.GetInt(MainValue.UNLOCKNUM, 1);
        // The panel opens on the chapter holding the highest unlocked level. With integer
        // division, UnlockNum 1–10 gives chapter 1, and 23 gives 1 + 22/10 = 3.
        ThemNum = 1+(UnlockNum - 1) / 10;
		ButList = new GameObject[10];
        // Holds the best score per level at index 0–39 for levels 1–40. Each is read once from
        // PlayerPrefs under MainValue.CUSTOMSOUR combined with the level number, and a level never
        // scored reads 0.
        Scour = new int[40];
		for(int i=0;i<40;i++){
			Scour[i]=PlayerPrefs.GetInt(MainValue.CUSTOMSOUR+(i+1),0);
		}

        item = (GameObject)Resources.Load("CustomBut");
        itemview = GameObject.Find("ItemView");
        CLeft = GameObject.Find("Cleft");
        CRight = GameObject.Find("Cright");
        UIEventListener.Get(CLeft).onClick=LeftListen;
        UIEventListener.Get(CRight).onClick = RightListen;
        CreatItem();
        SetTitle(ThemNum);
        isOk = true;
        UIEventListener.Get(Next_Button).onClick = NextCum;
    }

    void Update()
    {

    }
    /// <summary>
    /// Turns a grid position into a 0-based level index across all chapters and starts that level
    /// only if it is unlocked. For ThemNum 2, KeyNumCom 1 and KeyNumRaw 3 the key is 3 + 5 + 10 =
    /// 18, so it is entered only when UnlockNum is at least 19. The money argument is not read.
    /// </summary>
    private void enter(string money)
    {
        int key = KeyNumRaw + KeyNumCom * 5+(ThemNum-1)*10;
        if (key < UnlockNum)
        {
            ClickCum(ThemNum, key);
        }
    }
    //初始化各种关卡点钮
    private void CreatItem()
    {
        // Builds ten buttons under ItemView in two rows of five: x runs from -200 to 200 in steps
        // of 100, the top row sits at y 30 and the bottom row at -70. Button i maps to level index
        // i + (ThemNum - 1) * 10. With UnlockNum 13 in chapter 2, buttons 0–2 (indices 10–12) show
        // open with their best scores, and button 3 onward shows locked with score 0.
        for (int i = 0; i < 10; i++)
        {
            GameObject button = (GameObject)Instantiate(item);
            button.transform.parent = itemview.transform;
            if (i < 5)
            {
                button.transform.localPosition = new Vector3(-200+i*100,30, 0);
            }
            else
            {
                button.transform.localPosition = new Vector3(-200 + (i-5) * 100, - 70, 0);
            }
            // Setting transform.parent keeps the world scale, so the local scale is reset to 1 to
            // keep the prefab's own size under ItemView.
            button.transform.localScale = new Vector3(1, 1, 1);
            CusomBu  CB = button.GetComponent<CusomBu>();
            if (i+(ThemNum-1)*10 < UnlockNum) {
                CB.SetInfo(ThemNum, i + 1, Scour[i + (ThemNum - 1) * 10], true);
            }
            else
            {
                CB.SetInfo(ThemNum, i + 1, 0, false);
            }
            CB.SetUi(this);
            button.name="cub"+i;
            // ButList holds these ten buttons for the panel's lifetime; FlashItem and ltFlashItem
            // relabel them rather than creating new ones.
            ButList[i] = button;
        }
    }

    /// <summary>
    /// Only the exact code "014" acts, and it runs the same steps as lock_game; any other value is
    /// ignored.
    /// </summary>
    public void ReceivePay(string money) {
        if (money.Equals("014")) {
            lock_but();
            UnlockNum = 40;
            PlayerPrefs.SetInt(MainValue.UNLOCKNUM, UnlockNum);
            FlashItem();
            print("LT_____log 1234567000");
        }
    }

    /// <summary>
    /// Unlocks all 40 levels, saves that to PlayerPrefs so it lasts across runs, and refreshes the
    /// current chapter's buttons.
    /// </summary>
    public void lock_game()
    {
        lock_but();
        UnlockNum = 40;
        PlayerPrefs.SetInt(MainValue.UNLOCKNUM, UnlockNum);
        FlashItem();
        print("LT_____log 1234567");
    }



    /// <summary>
    /// Unlocks all 40 levels and relabels in one pass. Because ThemNum stays within 1–4, every
    /// index is below 40, so each button shows open with its stored score.
    /// </summary>
    public void ltFlashItem()
    {
        UnlockNum = 40;
        PlayerPrefs.SetInt(MainValue.UNLOCKNUM, UnlockNum);
        for (int i = 0; i < 10; i++)
        {
            GameObject button=ButList[i];
            if (i + (ThemNum - 1) * 10 <40)
            {
                button.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, Scour[i + (ThemNum - 1) * 10], true);
            }
            else
            {
                button.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, 0, false);
            }
        }
    }



    /// <summary>
    /// Re-applies CreatItem's unlock rule for the current ThemNum. Scores come from the array read
    /// in Start, not fresh from PlayerPrefs.
    /// </summary>
    public void FlashItem()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject button = ButList[i];
            if (i + (ThemNum - 1) * 10 < UnlockNum)
            {
                button.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, Scour[i+(ThemNum-1)*10], true);
            }
            else
            {
                button.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, 0, false);
            }
        }

        print("LT_____log 12345678000011");
    }

    //设置title
    private void SetTitle(int Num)
    {
        // Chapters 1–4 each get a fixed title; any other number leaves the text "1".
        string titleText = "1";
        switch (Num) {
            case 1:
                titleText = "第一章:北方森林";
                break;
            case 2:
                titleText = "第二章:日暮丘陵";
                break;
            case 3:
                titleText = "第三章:熔岩洞穴";
                break;
            case 4:
                titleText = "第四章:冰雪极地";
                break;
        }
        title.text = titleText;
    }

    //关卡左右切换
    private void LeftListen(GameObject ob)
    {
        // LeftListen and RightListen clamp ThemNum to 1–4. At an edge the title stays the same,
        // and FlashItem still redraws the same chapter.
        if (ThemNum > 1)
        {
            ThemNum--;
            SetTitle(ThemNum);
        }
        FlashItem();
        
    }
    private void RightListen(GameObject ob)
    {
        if (ThemNum < 4)
        {
            ThemNum++;
            SetTitle(ThemNum);
        }
        FlashItem();
    }

    /// <summary>
    /// After a failed run the same level and scene are replayed. Otherwise the next level is
    /// chosen, capped at 40, with scene (CustomNum - 1) / 10 + 1. Finishing level 10 gives level 11
    /// in scene 2, and finishing level 40 replays 40 in scene 4.
    /// </summary>
    public void NextCum(GameObject obj)
    {
        int CustomNum = 1;
        int SenceNum = 1;
        if (MainInfro.isFailed)
        {
            CustomNum = MainInfro.Custom;
            SenceNum = MainInfro.Sence;
        }
        else
        {
            CustomNum = System.Math.Min(MainInfro.Custom + 1, 40);
            SenceNum = (CustomNum - 1) / 10 + 1;
        }

        // A heart is required unless the infinite-heart flag is 1. Without one, a heart panel is
        // loaded under BigMap and told to return to this panel.
        if (MainInfro.Heart_Number >= 1
           || MainInfro.is_Heart_infinite == 1)
        {
            if(MainInfro.Old_GameMode == MainValue.MODE_RENWU)
            {
                MainInfro.GameModel = MainValue.MODE_RENWU;
                MainInfro.Custom=CustomNum;
                MainInfro.Sence=SenceNum;
                MainUi.HardLv = 1;
                //生成模式
                Preload = (GameObject)Instantiate(Preload);
                Preload.transform.parent = BigMap.transform;
                Preload.transform.localPosition=new Vector3(0,0,0);
                Preload.transform.localScale = new Vector3(1, 1, 1);
                gameObject.SetActive(false);
                isOk=false;
            }
            else{
                // When the previous mode was not MODE_RENWU, the run restarts at level 1, scene 1
                // of MODE_SHENGCUN instead of advancing.
                MainInfro.GameModel = MainValue.MODE_SHENGCUN;
                MainInfro.Custom=1;
                MainInfro.Sence=1;
                //生成模式
                Preload = (GameObject)Instantiate(Preload);
                Preload.transform.parent = BigMap.transform;
                Preload.transform.localPosition=new Vector3(0,0,0);
                Preload.transform.localScale = new Vector3(1, 1, 1);
                gameObject.SetActive(false);
                isOk=false;
            }
        }
        else
        {
            GameObject heartadd = (GameObject)Resources.Load("UI/heartadd");
            heartadd= (GameObject)Instantiate(heartadd);
            heartadd.transform.parent = BigMap.transform;
            heartadd.GetComponent<HeartAddSc>().setPanel(gameObject);
        }
    }
    public void UnlockAll()
    {
        show_lock_gift();
    }

    /// <summary>
    /// Calls the method "Pay" with argument "14" on the current Android activity, reached through
    /// UnityPlayer.currentActivity. The using blocks release both Java object references
    /// afterwards.
    /// </summary>
    public void UnlockAll_old() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("Pay",new object[]{"14"});
            }
        }
    }


	/// <summary>
	/// Holds ClickCum's choice so handle_Suc_into_Game__first can enter that level after the
	/// fight-gift panel.
	/// </summary>
	public int temp_Them;
	public int temp_Num;
    public void ClickCum(int Them, int Num)
    {
        if (MainInfro.Heart_Number >= 1
           || MainInfro.is_Heart_infinite == 1)
        {
            // Starting a level hides this panel and clears isOk, so this check blocks any further
            // entry.
            if (gameObject.activeSelf && isOk) {
				temp_Them = Them;
				temp_Num = Num;
				int rand_num = 0;
				int[] rand_array = new int[]{0, 1, 2};
				// Random.Range with int arguments excludes the upper bound, so rand_num is 0, 1 or
				// 2. Only 1 opens the gift panel, about one click in three.
				rand_num = rand_array[Random.Range(0,rand_array.Length)];
				if(rand_num == 1){
					show_fight_gift();
				}else{
					handle_Suc_into_Game__first();
				}
            }
        } else {
            panel_HeartAdd.SetActive(true);
            panel_HeartAdd.GetComponent<HeartAddSc>().setPanel(mainpanel_obj);
		}
    }

	public void handle_Suc_into_Game__first() {
		handle_suc_into_Game (temp_Them, temp_Num);
	}

    /// <summary>
    /// Shows mainpanel_obj and moves it to the center of its parent.
    /// </summary>
    public void lock_but() {
        print("LT_____log 123456");
        
        mainpanel_obj.SetActive(true);
        mainpanel_obj.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Them becomes the scene and Num the level. Preload is replaced by its own instance, so a
    /// later call clones that instance rather than the loaded prefab.
    /// </summary>
    public void handle_suc_into_Game(int Them,int Num) {
		MainInfro.GameModel = MainValue.MODE_RENWU;
		MainInfro.Custom = Num;
		MainInfro.Sence = Them;
		MainUi.HardLv = 1;
        //生成模式
        Preload = (GameObject)Instantiate(Preload);
        Preload.transform.parent = BigMap.transform;
        Preload.transform.localPosition = new Vector3(0, 0, 0);
        Preload.transform.localScale = new Vector3(1, 1, 1);
        gameObject.SetActive(false);
        isOk = false;
	}


    /// <summary>
    /// Runs the same entry steps as ClickCum, but without the gift chance.
    /// </summary>
    public void ClickCum_old_02(int Them, int Num)
    {
        if (MainInfro.Heart_Number >= 1
           || MainInfro.is_Heart_infinite == 1)
        {
            if (gameObject.activeSelf && isOk)
            {
                MainInfro.GameModel = MainValue.MODE_RENWU;
                MainInfro.Custom = Num;
                MainInfro.Sence = Them;
                MainUi.HardLv = 1;
                //生成模式
                Preload = (GameObject)Instantiate(Preload);
                Preload.transform.parent = BigMap.transform;
                Preload.transform.localPosition = new Vector3(0, 0, 0);
                Preload.transform.localScale = new Vector3(1, 1, 1);
                gameObject.SetActive(false);
                isOk = false;
            }
        }
        else
        {
            panel_HeartAdd.SetActive(true);
            panel_HeartAdd.GetComponent<HeartAddSc>().setPanel(mainpanel_obj);
        }
    }


    /// <summary>
    /// Works like ClickCum_old_02, except that with no heart it loads a new heart panel under
    /// BigMap and points it back at this panel.
    /// </summary>
    public void ClickCum_old(int Them, int Num)
    {
        if (MainInfro.Heart_Number >= 1
           || MainInfro.is_Heart_infinite == 1)
        {
            if (gameObject.activeSelf && isOk)
            {
                MainInfro.GameModel = MainValue.MODE_RENWU;
                MainInfro.Custom = Num;
                MainInfro.Sence = Them;
                MainUi.HardLv = 1;
                //生成模式
                Preload = (GameObject)Instantiate(Preload);
                Preload.transform.parent = BigMap.transform;
                Preload.transform.localPosition = new Vector3(0, 0, 0);
                Preload.transform.localScale = new Vector3(1, 1, 1);
                gameObject.SetActive(false);
                isOk = false;
            }
        }
        else
        {
            GameObject heartadd = (GameObject)Resources.Load("UI/heartadd");
            heartadd = (GameObject)Instantiate(heartadd);
            heartadd.transform.parent = BigMap.transform;
            heartadd.GetComponent<HeartAddSc>().setPanel(gameObject);
        }
    }
}
