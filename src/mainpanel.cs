/*
 * Runs the main menu: on Start it looks up NGUI widgets by name, binds their click handlers
 * through UIEventListener, fills the labels from the static MainInfro state and picks the first
 * panel to show. PanelState switches panels by moving one to its on-screen position and pushing
 * the rest 3000 units away, and it records the choice in PanelWhat so that BackState and the
 * Escape key can step back. Item, gold and survival-mode purchases spend crystals or gold held in
 * MainInfro and write each change to PlayerPrefs. Real-money purchases go through IAPTools, and
 * the public handle_Suc__ methods credit their results. A repeating one-second invoke counts down
 * the survival-mode timer, and every other method depends on the fields that InitObject fills
 * first.
 */
using UnityEngine;

public class mainpanel : MonoBehaviour
{
	/// <summary>
	/// Set in Start so that other scripts can reach the live menu through the class.
	/// </summary>
	public static mainpanel instance;
	UILabel Play_name;
	UILabel Play_lv;
	UILabel GoldNumber;
	UILabel CryNumber;
	UILabel La_renwu;
	UILabel La_Shengcun_Time;
	GameObject Bu_playswich;
	GameObject Bu_play_image;
	GameObject Bu_lvup_Info;
	GameObject Bu_Back_Menu;
	GameObject Bu_GameBegin;
	GameObject Bu_goldAdd;
	GameObject Bu_cryAdd;
	GameObject Bu_heartAdd;
	GameObject Bu_cry_1;
	GameObject Bu_cry_2;
	GameObject Bu_cry_4;
	GameObject Bu_cry_6;
	GameObject Bu_cry_1000;
	GameObject Bu_cry_first;
	GameObject Bu_renwu;
	GameObject Bu_shengcun;
	GameObject Bu_ExitGame;
	GameObject Bu_BackGame;
	GameObject Bu_defen;
	GameObject Bu_skillban;
	GameObject Bu_dargon;
	GameObject Bu_hpadd;
	UISprite Play_Image;
	UISprite Rank_Image;
	UISprite Info_Skill_Image;
	UISprite Info_Skill_pross;
	UISprite Info_Act_Pross;
	UISprite Info_Mgadd_Pross;
	UISprite Info_Super_Pross;
	UILabel Defen_Number;
	UILabel Skillban_Number;
	UILabel Dargon_Number;
	UILabel Hpadd_Number;
	UILabel First_Label;
	/// <summary>
	/// Holds the prefab loaded in InitObject until pressSwich replaces it with the spawned
	/// instance.
	/// </summary>
	GameObject swichUi;
	GameObject BigMap;
	GameObject ShopObject;
	GameObject Midmenu;
	GameObject MainMenu;
	GameObject InfoPanel;
	GameObject SucessObject;
	GameObject Sucess_back;
	GameObject Anchor;
	GameObject Sucess_lvup;
	GameObject ExitGame_Ui;
	int LvupGold;
	/// <summary>
	/// Holds the prefab from Resources until LoadShengCunMode replaces it with the spawned copy.
	/// </summary>
	GameObject Preload;
	GameObject Custom;
	SucessMenu sucessmenu;
	/// <summary>
	/// Index of the visible panel, 0 to 6, written only by PanelState. BackState and therefore
	/// Escape decide where to go from it.
	/// </summary>
	int PanelWhat;
	HelpMainSc help;
	NewLvUpSc lvup;
	/// <summary>
	/// Read from PlayerPrefs with a default of 1. At 40 or more the survival mode is open without
	/// payment.
	/// </summary>
	int UnlockNum;
	GameObject LableAnimo;
	GameObject helpObj;
	public GameObject DayAddObject;
	private int nowDay, oldDay;
	long fixedTime = 200000;
	string datStr = "LoadDay";
	string oldStr = "OldDay";
	/// <summary>
	/// startTime holds the seconds left on the survival timer. timeAdd writes each new value to
	/// endTime and copies it back to startTime.
	/// </summary>
	private int endTime;
	private int currentTime;
	private int startTime;
	private int second;
	private int minute;
	private int hour;
	private string stringEndTime;
	public GameObject shujing_panel;
	public GameObject panel_HeartAdd;
	public GameObject gift_Level_panel;

	/// <summary>
	/// Recomputed on each Escape press in Update, so it carries nothing from one frame to the next.
	/// </summary>
	private bool can_response_Escape;

	// Use this for initialization
	void Start ()
	{
		// The order matters: InitObject fills every widget field that initState, flashGold and
		// flashItem then read.
		instance = this;
		InitObject ();
		initState ();
		flashGold ();
		flashItem ();
		// After a finished run the results panel (4) is shown instead of the daily bonus. The flag
		// is then cleared so that the next Start goes through IsAddSee.
		if (MainInfro.is_GameOver) {
			// PanelState(4) is only called here, so the field is always set by the time BackState
			// handles panel 4.
			sucessmenu = SucessObject.GetComponent<SucessMenu> ();
			PanelState (4);
			sucessmenu.FlashState ();
			MainInfro.is_GameOver = false;
			DayAddObject.SetActive (false);
		} else {
			IsAddSee ();
		}
		
	}
	
	void IsAddSee ()
	{
		// Any stored day other than today's shows the bonus, so it also shows when DayOfYear has gone
		// back to 1 in January. A stored 0 (first run) always shows the bonus.
		nowDay = System.DateTime.Now.DayOfYear;
		oldDay = PlayerPrefs.GetInt (oldStr, 0);
		Debug.Log ("nowDay" + nowDay);

		if (nowDay != oldDay) {
			DayAddObject.SetActive (true);
			// Panel 6 moves all the menu parts off-screen, which leaves the bonus object as the
			// only visible content.
			DayAddObject.GetComponent<DayAddSc> ().setMain (this);
			PanelState (6);
		} else {
			PanelState (0);
			DayAddObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Maps the current panel to its parent: 1, 2, 3 and 5 go to the main panel, and the results
	/// panel goes to the progress panel and clears its state. On the main panel Back opens the gift
	/// panel instead. Panel 6 has no case, so Back does nothing while the daily bonus shows. The
	/// obj argument is not read, which is why Update can pass null.
	/// </summary>
	void BackState (GameObject obj)
	{
		switch (PanelWhat) {
		case 1:
			PanelState (0);
			break;
		case 2:
			PanelState (0);
			break;
		case 3:
			PanelState (0);
			break;
		case 4:
			PanelState (3);
			sucessmenu.StateClear ();
			break;
		case 0:		
			show_gift_Level_panel ();
			break;
		case 5:
			PanelState (0);
			break;
		}
		
	}
	
	/// <summary>
	/// Every case writes PanelWhat and places each panel. The visible one gets a fixed local
	/// position and the others are sent 3000 units along x or y. For example, what = 2 puts
	/// ShopObject at (-240, 0, 0) and the Back button at (480, 270, 0).
	/// </summary>
	public void PanelState (int what)
	{
		switch (what) {
		case 0:
			PanelWhat = 0;
			Midmenu.transform.localPosition = new Vector3 (3000, 0, 0);
			MainMenu.transform.localPosition = new Vector3 (0, 20, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (0, -3000, 0);
			SucessObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (-3000, 0, 0);
			// Unity's bool conversion on help skips tutorial steps when it is null or destroyed.
			// On the main panel a new player gets step 1, and otherwise a player coming from a
			// failed run gets step 3.
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (1);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (3);
			}
			break;
		case 1:
			PanelWhat = 1;
			Midmenu.transform.localPosition = new Vector3 (-290, 0, 0);
			MainMenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (0, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (480, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (-3000, 0, 0);
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (0);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (0);
			}
			break;
		case 2:
			PanelWhat = 2;
			Midmenu.transform.localPosition = new Vector3 (3000, 0, 0);
			MainMenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-240, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (480, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (-3000, 0, 0);
			// The shop is the only other panel that gives tutorial step 2, and the remaining
			// panels use step 0.
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (2);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (2);
			}
			break;
		case 3:
			PanelWhat = 3;
			Midmenu.transform.localPosition = new Vector3 (3000, 0, 0);
			MainMenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 0, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (480, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (-3000, 0, 0);
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (0);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (0);
			}
			break;
		case 4:
			PanelWhat = 4;
			Midmenu.transform.localPosition = new Vector3 (130, 0, 0);
			MainMenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (480, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (-200, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (-3000, 0, 0);
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (0);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (0);
			}
			break;
		case 5:
			PanelWhat = 5;
			Midmenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (3000, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (3000, 0, 0);	
			ExitGame_Ui.transform.localPosition = new Vector3 (0, 0, 0);	

			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (0);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (0);
			}
			break;
		case 6:
			PanelWhat = 6;
			MainMenu.transform.localPosition = new Vector3 (3000, 0, 0);
			Midmenu.transform.localPosition = new Vector3 (3000, 0, 0);
			InfoPanel.transform.localPosition = new Vector3 (3000, 0, 0);
			ShopObject.transform.localPosition = new Vector3 (-3000, 0, 0);
			Custom.transform.localPosition = new Vector3 (0, 3000, 0);
			Bu_Back_Menu.transform.localPosition = new Vector3 (3000, 270, 0);
			SucessObject.transform.localPosition = new Vector3 (3000, 0, 0);
			ExitGame_Ui.transform.localPosition = new Vector3 (3000, 0, 0);
			if (MainInfro.is_New_Player == 0 && help) {
				help.HelpStep (0);
			} else if (MainInfro.isFailed && help) {
				help.HelpStep (0);
			}
			break;
		}
	}
	
	/// <summary>
	/// Picks the portrait sprite from the class string. Any other string keeps the previous sprite.
	/// MakePixelPerfect resizes the widget to the sprite's own size. lvup is assigned in
	/// InitObject, so this must run after it.
	/// </summary>
	public void FlashImage ()
	{
		if (MainInfro.whatPlayer.Equals ("warrior")) {
			Play_Image.spriteName = "worria";
			Play_Image.MakePixelPerfect ();
		} else if (MainInfro.whatPlayer.Equals ("magic")) {
			Play_Image.spriteName = "magic";
			Play_Image.MakePixelPerfect ();
		} else if (MainInfro.whatPlayer.Equals ("acher")) {
			Play_Image.spriteName = "archer";
			Play_Image.MakePixelPerfect ();
		}
		lvup.FlashPlayInfo ();
		lvup.FlashSkill ();
	}
	
	void initState ()
	{
		FlashImage ();
		// Ranks 0 to 4 map to the letters d to s, and any value outside that range shows d.
		switch (MainInfro.Rank) {
		case 0:
			Rank_Image.spriteName = "d";
			break;
		case 1:
			Rank_Image.spriteName = "c";
			break;
		case 2:
			Rank_Image.spriteName = "b";
			break;
		case 3:
			Rank_Image.spriteName = "a";
			break;
		case 4:
			Rank_Image.spriteName = "s";
			break;
		default:
			Rank_Image.spriteName = "d";
			break;
		}
		La_renwu.text = MainInfro.Start_Number + "/120";
		
		// DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds. The result is
		// how many seconds remain until the stored survival time. At 0 or less the timer has
		// already run out.
		startTime = MainInfro.Shengcun_SaveTime - (int)(System.DateTime.Now.Ticks / 10000000L);
		if (startTime <= 0) {	
			MainInfro.is_ShengCun_Cry = true;
		}
		
		UnlockNum = PlayerPrefs.GetInt (MainValue.UNLOCKNUM, 1);
		// The first call comes at once and then one every second. While is_ShengCun_Cry is true
		// each call returns without work.
		InvokeRepeating ("timeAdd", 0, 1);
		// READY is shown only when the mode is open, either by 40 unlocked levels or by a
		// purchase.
		if (UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1) {
			if (MainInfro.is_ShengCun_Cry) {
				La_Shengcun_Time.text = "READY!";
			}
		}
	}
	
	void pressSwich (GameObject obj)
	{
		swichUi = (GameObject)Instantiate (swichUi);
		swichUi.transform.parent = BigMap.transform;
		swichUi.transform.localPosition = new Vector3 (0, 0, 0);
		swichUi.transform.localScale = new Vector3 (1, 1, 1);
		Destroy (gameObject);
	}

	/// <summary>
	/// Adds 2 skill-ban, 2 dragon and 50 crystals without the 99 cap that itemAdd keeps, and
	/// flushes PlayerPrefs at once with Save.
	/// </summary>
	public void handle_gift_Level ()
	{
		MainInfro.skillban_number += 2;
		PlayerPrefs.SetInt (MainValue.PRESKILLBAN, MainInfro.skillban_number);

		MainInfro.dargon_number += 2;
		PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);

		MainInfro.CryNumber += 50;
		PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
		PlayerPrefs.Save ();

	}
	
	/// <summary>
	/// One handler serves four buttons, and it tells them apart by comparing obj with the stored
	/// button references. Skill-ban and dragon are priced in gold through the _pay_02 fields. When
	/// gold is short the click falls to the else branch and exchanges crystals for gold instead.
	/// For example, with 80 gold and a price of 100, GoldAdd spends CrySub crystals for GoldAdd
	/// gold, and the item is not bought on that click.
	/// </summary>
	void itemAdd (GameObject obj)
	{
		// BuyCry charges crystals as part of the test, so the cap is checked before it. Gold items
		// also check the cap before charging, so a full stack costs nothing.
		if (obj == Bu_defen && MainInfro.defen_number < 99 && BuyCry (MainInfro.defen_pay)) {
			if (MainInfro.defen_number < 99) {
				MainInfro.defen_number++;
				PlayerPrefs.SetInt (MainValue.PREDEFEN, MainInfro.defen_number);
			}
		} else if (obj == Bu_skillban && MainInfro.GoldNumber >= MainInfro.skillban_pay_02) {
			// With enough gold but a stack already at 99, nothing is charged and the else branch
			// is not taken, so the click has no effect.
			if (MainInfro.skillban_number < 99) {
				CreatLabelAnimo ("" + -MainInfro.skillban_pay_02 + "", "閲戝竵", 0.3F, 1F, new Vector3 (150, 100, 0));
				MainInfro.GoldNumber -= MainInfro.skillban_pay_02;
				MainInfro.skillban_number++;
				PlayerPrefs.SetInt (MainValue.PRESKILLBAN, MainInfro.skillban_number);
			}
		} else if (obj == Bu_dargon && MainInfro.GoldNumber >= MainInfro.dargon_pay_02) {
			if (MainInfro.dargon_number < 99) {
				CreatLabelAnimo ("" + -MainInfro.dargon_pay_02 + "", "閲戝竵", 0.3F, 1F, new Vector3 (150, 100, 0));
				MainInfro.GoldNumber -= MainInfro.dargon_pay_02;
				MainInfro.dargon_number++;
				PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);
			}
		} else if (obj == Bu_hpadd && MainInfro.hpadd_number < 99 && BuyCry (MainInfro.hpadd_pay)) {
			if (MainInfro.hpadd_number < 99) {
				MainInfro.hpadd_number++;
				PlayerPrefs.SetInt (MainValue.PREHPADD, MainInfro.hpadd_number);
			}
		} else {
			// Defense and heal buttons land here only when the stack is full or BuyCry failed, and
			// BuyCry has then already opened the crystal panel, so no exchange is attempted for them.
			if (obj != Bu_defen && obj != Bu_hpadd) {
				
				GoldAdd (obj);
			}
		}
		// Gold and crystals are saved and the labels redrawn whichever branch ran.
		PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
		
		flashGold ();
		flashItem ();
		PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
	}
	
	void itemAdd_old (GameObject obj)
	{
		if (obj == Bu_defen && BuyCry (MainInfro.defen_pay)) {
			if (MainInfro.defen_number < 99) {
				MainInfro.defen_number++;
				PlayerPrefs.SetInt (MainValue.PREDEFEN, MainInfro.defen_number);
			}
		} else if (obj == Bu_skillban && MainInfro.GoldNumber >= MainInfro.skillban_pay) {
			if (MainInfro.skillban_number < 99) {
				CreatLabelAnimo ("" + -MainInfro.skillban_pay + "", "閲戝竵", 0.3F, 1F, new Vector3 (150, 100, 0));
				MainInfro.GoldNumber -= MainInfro.skillban_pay;
				MainInfro.skillban_number++;
				PlayerPrefs.SetInt (MainValue.PRESKILLBAN, MainInfro.skillban_number);
			}
		} else if (obj == Bu_dargon && MainInfro.GoldNumber >= MainInfro.dargon_pay) {
			if (MainInfro.dargon_number < 99) {
				CreatLabelAnimo ("" + -MainInfro.dargon_pay + "", "閲戝竵", 0.3F, 1F, new Vector3 (150, 100, 0));
				MainInfro.GoldNumber -= MainInfro.dargon_pay;
				MainInfro.dargon_number++;
				PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);
			}
		} else if (obj == Bu_hpadd && BuyCry (MainInfro.hpadd_pay)) {
			if (MainInfro.hpadd_number < 99) {
				MainInfro.hpadd_number++;
				PlayerPrefs.SetInt (MainValue.PREHPADD, MainInfro.hpadd_number);
			}
		} else {
			if (obj != Bu_defen && obj != Bu_hpadd) {
				
				GoldAdd (obj);
			}
		}
		PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
		
		flashGold ();
		flashItem ();
	}
	
	/// <summary>
	/// Also bound straight to the gold button. Spends MainInfro.CrySub crystals for
	/// MainInfro.GoldAdd gold, and places the floating labels 150 units below the crystal and gold
	/// buttons. When crystals are short it hides this menu and opens the crystal panel.
	/// </summary>
	void GoldAdd (GameObject obj)
	{
		if (MainInfro.CryNumber >= MainInfro.CrySub) {
			CreatLabelAnimo ("-" + MainInfro.CrySub + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			CreatLabelAnimo ("+" + MainInfro.GoldAdd + "", "閲戝竵", 0.3F, 1F, new Vector3 (Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
			
			MainInfro.CryNumber -= MainInfro.CrySub;
			MainInfro.GoldNumber += MainInfro.GoldAdd;
			
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			
			flashGold ();
		} else {
			handle_show_Buy_Cry ();	
		}
	}
	
	void GoldAdd_old (GameObject obj)
	{
		if (MainInfro.CryNumber >= MainInfro.CrySub) {
			CreatLabelAnimo ("-" + MainInfro.CrySub + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			CreatLabelAnimo ("+" + MainInfro.GoldAdd + "", "閲戝竵", 0.3F, 1F, new Vector3 (Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
			
			MainInfro.CryNumber -= MainInfro.CrySub;
			MainInfro.GoldNumber += MainInfro.GoldAdd;
			flashGold ();
		} else {
			PayCry4 (obj);	
		}
	}
	
	/// <summary>
	/// A magic or acher class with level 0 or below is not yet owned and starts a purchase instead.
	/// The warrior class always opens the info panel.
	/// </summary>
	void PressPlayInfo (GameObject obj)
	{
		if (MainInfro.whatPlayer.Equals ("magic") && MainInfro.LV_MAGIC <= 0) {
			BuyPlayer (obj);
		} else if (MainInfro.whatPlayer.Equals ("acher") && MainInfro.LV_ACHER <= 0) {
			BuyPlayer (obj);
		} else {
			PanelState (1);
		}
	}
	
	/// <summary>
	/// Copies the four item counts to their labels. Call it after any change to those counts.
	/// </summary>
	public void flashItem ()
	{
		Dargon_Number.text = "" + MainInfro.dargon_number;
		Skillban_Number.text = "" + MainInfro.skillban_number;
		Defen_Number.text = "" + MainInfro.defen_number;
		Hpadd_Number.text = "" + MainInfro.hpadd_number;
	}
	
	public void flashGold ()
	{
		GoldNumber.text = "" + MainInfro.GoldNumber;
		CryNumber.text = "" + MainInfro.CryNumber;
	}
	
	
	/// <summary>
	/// Three outcomes: an open mode loads at once; otherwise 50 crystals buy a lasting unlock that
	/// is saved under SHENGCUNLOCK and then loads; otherwise it calls Pay on the current Android
	/// activity.
	/// </summary>
	void EnterShengcun (GameObject obj)
	{
		if (UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1) {
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode ();
		
		} else if (MainInfro.CryNumber >= 50) {
			CreatLabelAnimo ("-" + 50 + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			MainInfro.CryNumber -= 50;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			MainInfro.is_shengcun_Unock = 1;
			PlayerPrefs.SetInt (MainValue.SHENGCUNLOCK, 1);
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode ();
		} else {				
			using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					joPlayer.Call ("Pay", "8");
				}
			}
		}
	}
	
	void EnterShengcun_old (GameObject obj)
	{
		if (UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1) {
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode ();
		} else if (MainInfro.CryNumber >= 50) {
			CreatLabelAnimo ("-" + 50 + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			MainInfro.CryNumber -= 50;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			MainInfro.is_shengcun_Unock = 1;
			PlayerPrefs.SetInt (MainValue.SHENGCUNLOCK, 1);
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode ();
		} else {	
			using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					joPlayer.Call ("Pay", "8");
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same ownership check as PressPlayInfo and then opens the progress panel (3).
	/// </summary>
	void StartGame (GameObject obj)
	{
		if (MainInfro.whatPlayer.Equals ("magic") && MainInfro.LV_MAGIC <= 0) {
			BuyPlayer (obj);
		} else if (MainInfro.whatPlayer.Equals ("acher") && MainInfro.LV_ACHER <= 0) {
			BuyPlayer (obj);
		} else {
			LoadCustomMode ();
		}
	}
	
	void LoadShengCunMode ()
	{
		// Entering needs at least one heart or the infinite-heart flag. Without them the heart
		// panel opens and nothing is loaded.
		if (MainInfro.Heart_Number >= 1 || MainInfro.is_Heart_infinite == 1) {
			
			MainInfro.Custom = 1;
			MainInfro.Sence = 1;
			
			// The loading prefab is spawned under BigMap with zero position and unit scale before
			// this menu destroys itself, so it outlives the menu.
			Preload = (GameObject)Instantiate (Preload);
			Preload.transform.parent = BigMap.transform;
			Preload.transform.localPosition = new Vector3 (0, 0, 0);
			Preload.transform.localScale = new Vector3 (1, 1, 1);

			if (helpObj) {
				Destroy(helpObj);
			}

			Destroy (gameObject);
		
		} else {	
			pressHeartAdd (null);
		}
	}


	//进入进度界面
	void LoadCustomMode ()
	{
		
		PanelState (3);
		
	}
	
	/// <summary>
	/// Bound to the switch button, and it opens the shop panel (2).
	/// </summary>
	void CancelCustom (GameObject obj)
	{
		PanelState (2);
	}
	
	void EnterCustom (GameObject obj)
	{
		MainInfro.GameModel = MainValue.MODE_RENWU;
		PanelState (2);
	}
	
	/// <summary>
	/// GameObject.Find sees only active objects. A name that is missing or inactive returns null,
	/// and the GetComponent call after it then throws. The Resources.Load results are templates
	/// that are only instantiated later.
	/// </summary>
	void InitObject ()
	{
		GoldNumber = GameObject.Find ("Gold_Number").GetComponent<UILabel>();
		
		CryNumber = GameObject.Find ("Cry_Number").GetComponent<UILabel>();
		
		La_renwu = GameObject.Find ("La_renwu").GetComponent<UILabel>();
		La_Shengcun_Time = GameObject.Find ("La_Shengcun_Time").GetComponent<UILabel>();
		ExitGame_Ui = GameObject.Find ("ExitGame_Ui");
		
		Bu_lvup_Info = GameObject.Find ("Bu_lvup_info");
		Bu_playswich = GameObject.Find ("Bu_playswich");
		Bu_goldAdd = GameObject.Find ("Bu_Gold");
		Bu_cryAdd = GameObject.Find ("Bu_Crly");
		Bu_shengcun = GameObject.Find ("Bu_Shengcun");
		Bu_defen = GameObject.Find ("Bu_Defen");
		Bu_skillban = GameObject.Find ("Bu_SkillBan");
		Bu_dargon = GameObject.Find ("Bu_Dragon");
		Bu_hpadd = GameObject.Find ("Bu_hpadd");
		Bu_Back_Menu = GameObject.Find ("Bu_Back_Menu");
		Bu_heartAdd = GameObject.Find ("Bu_Heart");
		Bu_GameBegin = GameObject.Find ("Bu_Game_Begin");
		Custom = GameObject.Find ("Custommenu");
		
		Bu_cry_1 = GameObject.Find ("Bu_cry_1");
		Bu_cry_2 = GameObject.Find ("Bu_cry_2");
		Bu_cry_4 = GameObject.Find ("Bu_cry_4");
		Bu_cry_6 = GameObject.Find ("Bu_cry_6");
		Bu_cry_1000 = GameObject.Find ("Bu_cry_1000");
		Bu_cry_first = GameObject.Find ("Bu_cry_first");
		
		Bu_ExitGame = GameObject.Find ("Bu_EeitGame");
		Bu_BackGame = GameObject.Find ("Bu_BackGame");
		
		First_Label = Bu_cry_first.GetComponentInChildren<UILabel> ();
		// isFirst = 2 means the first-time gift has been taken, so its label is drawn grey.
		if (MainInfro.isFirst == 2) {
			First_Label.color = Color.gray;
		}
		Bu_play_image = GameObject.Find ("Bu_player");
		Play_Image = Bu_play_image.GetComponentInChildren<UISprite>();
		Rank_Image = GameObject.Find ("Sp_Rank").GetComponent<UISprite> ();
		Defen_Number = GameObject.Find ("Defen_Number").GetComponent<UILabel>();
		Dargon_Number = GameObject.Find ("Dargon_Number").GetComponent<UILabel>();
		Skillban_Number = GameObject.Find ("Skillban_Number").GetComponent<UILabel>();
		Hpadd_Number = GameObject.Find ("Hpadd_Number").GetComponent<UILabel>();
		swichUi = (GameObject)Resources.Load ("UI/playswich");
		Preload = (GameObject)Resources.Load ("UI/Preload");
		LableAnimo = (GameObject)Resources.Load ("UI/AnimoLabel");
		BigMap = GameObject.Find ("BigMap");
		MainMenu = GameObject.Find ("mainMenu");
		ShopObject = GameObject.Find ("ShopObject");
		Midmenu = GameObject.Find ("Midmenu");
		InfoPanel = GameObject.Find ("InfoPanel");
		SucessObject = GameObject.Find ("SucessObject");
		Sucess_back = GameObject.Find ("Sucess_Button_back");
		Sucess_lvup = GameObject.Find ("Sucess_Button");
		Anchor = GameObject.Find ("Anchor");
		lvup = InfoPanel.GetComponent<NewLvUpSc> ();
		// Several buttons share one handler, which reads the clicked object to decide what to do.
		// Bu_Back_Menu and Sucess_back both lead to BackState.
		UIEventListener.Get (Bu_playswich).onClick = CancelCustom;
		UIEventListener.Get (Bu_GameBegin).onClick = StartGame;
		UIEventListener.Get (Bu_lvup_Info).onClick = PressPlayInfo;
		UIEventListener.Get (Bu_goldAdd).onClick = GoldAdd;
		UIEventListener.Get (Bu_cryAdd).onClick = shuijing_Total;
		UIEventListener.Get (Bu_shengcun).onClick = EnterShengcun;
		UIEventListener.Get (Bu_defen).onClick = itemAdd;
		UIEventListener.Get (Bu_skillban).onClick = itemAdd;
		UIEventListener.Get (Bu_dargon).onClick = itemAdd;
		UIEventListener.Get (Bu_hpadd).onClick = itemAdd;
		UIEventListener.Get (Bu_Back_Menu).onClick = BackState;
		UIEventListener.Get (Sucess_back).onClick = BackState;
		UIEventListener.Get (Sucess_lvup).onClick = Press_Sucess_Back;
		UIEventListener.Get (Bu_heartAdd).onClick = pressHeartAdd;
		UIEventListener.Get (Bu_cry_2).onClick = PayCry2;
		UIEventListener.Get (Bu_cry_1).onClick = BuyHeart1;
		UIEventListener.Get (Bu_cry_4).onClick = PayCry4;
		UIEventListener.Get (Bu_cry_6).onClick = BuyHeart2;
		UIEventListener.Get (Bu_cry_first).onClick = GetItem;
		UIEventListener.Get (Bu_cry_1000).onClick = GoldToCry;
		UIEventListener.Get (Bu_ExitGame).onClick = Press_Exit_Game;
		
		UIEventListener.Get (Bu_BackGame).onClick = Press_Back_Game;
		
	}
// end init
	void Press_Exit_Game (GameObject obj)
	{
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}

	void Press_Back_Game (GameObject obj)
	{
		PanelState (0);
	}

	/// <summary>
	/// Unlike BackState from the results panel, this goes to the info panel (1).
	/// </summary>
	void Press_Sucess_Back (GameObject Obj)
	{
		PanelState (1);
	}
	
	/// <summary>
	/// Swaps a fixed 1000 gold for 10 crystals. Below 1000 gold nothing happens and no panel is
	/// opened.
	/// </summary>
	void GoldToCry (GameObject obj)
	{
		if (MainInfro.GoldNumber >= 1000) {
			MainInfro.GoldNumber -= 1000;
			MainInfro.CryNumber += 10;
			CreatLabelAnimo ("+" + 10 + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			CreatLabelAnimo ("-" + 1000 + "", "閲戝竵", 0.3F, 1F, new Vector3 (Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
			flashGold ();
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
		}
		
		
	}
	
	/// <summary>
	/// Acts only when isFirst is 1. It gives one of each item with no 99 cap and then saves isFirst
	/// = 2, so later clicks and any other value do nothing.
	/// </summary>
	void GetItem (GameObject obj)
	{
		if (MainInfro.isFirst == 1) {
			MainInfro.defen_number ++;
			PlayerPrefs.SetInt (MainValue.PREDEFEN, MainInfro.defen_number);
			MainInfro.skillban_number ++;
			PlayerPrefs.SetInt (MainValue.PRESKILLBAN, MainInfro.skillban_number);
			MainInfro.dargon_number ++;
			PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);
			MainInfro.hpadd_number ++;
			PlayerPrefs.SetInt (MainValue.PREHPADD, MainInfro.hpadd_number);
			MainInfro.isFirst = 2;
			PlayerPrefs.SetInt (MainValue.ISFIRST, 2);
			First_Label.color = Color.gray;
		}
		
	}
	
	void BuyHeart1 (GameObject Obj)
	{
		// isNowBuying stops a second request while one is pending. HeartAddSc_type is set before
		// buyItem is called.
		if (IAPTools.isNowBuying)
            return;
        HeartAddSc.HeartAddSc_type = 2;
        IAPTools.instance.buyItem (2);
	}
	
	void BuyHeart1_old (GameObject Obj)
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "1");
			}
		}
	}
	
	void BuyHeart2 (GameObject Obj)
	{
		if (IAPTools.isNowBuying)
            return;
        HeartAddSc.HeartAddSc_type = 2;
        IAPTools.instance.buyItem (3);
	}
	
	void BuyHeart2_old (GameObject Obj)
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "6");
			}
		}
	}
	
	/// <summary>
	/// Public result handler: sets hearts to 5 and flushes PlayerPrefs. It does not redraw any
	/// label.
	/// </summary>
	public void handle_Suc__full_Recover_02 ()
	{
		MainInfro.Heart_Number = 5;
		PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
	
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Sets the infinite flag and refills hearts to 5, which makes pressHeartAdd and the survival
	/// entry check skip the heart requirement.
	/// </summary>
	public void handle_Suc__infiniteLife_02 ()
	{
		MainInfro.is_Heart_infinite = 1;
		MainInfro.Heart_Number = 5;
		PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
		PlayerPrefs.SetInt (MainValue.HEART_INFINITE, 1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Adds 40 crystals, saves them and redraws the totals.
	/// </summary>
	public void handle_Suc__cry20 ()
	{
		MainInfro.CryNumber += 40;
		PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
		PlayerPrefs.Save ();
		flashGold ();
	}
	
	public void handle_Suc__cry50 ()
	{
		MainInfro.CryNumber += 100;
		PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
		PlayerPrefs.Save ();
		flashGold ();
	}
	
	public void handle_Suc__shuijingTotal ()
	{
		MainInfro.CryNumber += 200;
		PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
		PlayerPrefs.Save ();
		flashGold ();
	}
	
	/// <summary>
	/// On true the crystals have already been charged and saved, so callers must not charge again.
	/// On false it hides this menu at y = 6000 and opens the crystal panel. For example, with 30
	/// crystals, Num = 20 leaves 10 and returns true, while Num = 40 returns false.
	/// </summary>
	public bool BuyCry (int Num)
	{
		if (MainInfro.CryNumber >= Num) {
			CreatLabelAnimo ("-" + Num + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			
			
			MainInfro.CryNumber -= Num;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			return true;
		} else {				
			transform.localPosition = new Vector3 (0, 6000, 0);
			shujing_panel.gameObject.SetActive (true);
			return false;
		}
    
	}
	
	public bool BuyCry_old (int Num)
	{
		if (MainInfro.CryNumber >= Num) {
			CreatLabelAnimo ("-" + Num + "", "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			
			
			MainInfro.CryNumber -= Num;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			return true;
		} else {				
			PayCry4 (null);	
			return false;
		}
    
	}

	/// <summary>
	/// Does the same as the failure path of BuyCry, but is used by GoldAdd when crystals are short.
	/// </summary>
	private void handle_show_Buy_Cry ()
	{
		transform.localPosition = new Vector3 (0, 6000, 0);
		shujing_panel.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Does nothing once hearts are infinite. The panel receives this GameObject through setPanel.
	/// </summary>
	void pressHeartAdd (GameObject obj)
	{
		if (MainInfro.is_Heart_infinite == 0) {
			panel_HeartAdd.SetActive (true);
			panel_HeartAdd.GetComponent<HeartAddSc> ().setPanel (gameObject);
            
		}
	}
	
	void pressHeartAdd_old (GameObject obj)
	{
		if (MainInfro.is_Heart_infinite == 0) {
			GameObject heart_add = (GameObject)Resources.Load ("UI/heartadd");
			heart_add = (GameObject)Instantiate (heart_add);
			heart_add.transform.parent = BigMap.transform;
			heart_add.GetComponent<HeartAddSc> ().setPanel (gameObject);
		}
	}
	
	/// <summary>
	/// Bound to the crystal button, and it opens the crystal panel directly without a balance
	/// check.
	/// </summary>
	void shuijing_Total (GameObject obj)
	{
		gameObject.transform.localPosition = new Vector3 (0, 6000, 0);
		shujing_panel.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Counts down one second per call and shows h:mm:ss, where only minutes and seconds are
	/// zero-padded. For example, endTime 3725 gives hour 1, minute (3725 - 3600) / 60 = 2 and
	/// second 5, which shows 1:02:05. Starting from 1, the label shows 0:00:00, and the next call
	/// reaches -1 and goes to the else branch.
	/// </summary>
	void timeAdd ()
	{
		if (!MainInfro.is_ShengCun_Cry) {
			endTime = startTime - 1;
			
			if (endTime >= 0) {
				hour = endTime / 3600;
				minute = (endTime - hour * 3600) / 60;
				second = endTime - hour * 3600 - minute * 60;
				string secondS;
				if (second < 10) {
					secondS = ":0";
				} else {
					secondS = ":";
				}
					
				string minuteS;
				if (minute < 10) {
					minuteS = ":0";
				} else {
					minuteS = ":";
				}
				stringEndTime = hour + minuteS + minute + secondS + second;
				La_Shengcun_Time.text = stringEndTime;
				startTime = endTime;
			} else {
				// Without an unlock the mode is not marked ready, and the label keeps its last
				// time.
				if (MainInfro.is_shengcun_Unock == 1 || UnlockNum >= 40) {
					MainInfro.is_ShengCun_Cry = true;
					La_Shengcun_Time.text = "READY!";
				}
				// CancelInvoke stops all invokes on this behaviour, and timeAdd is the only one
				// started here.
				CancelInvoke ();
			}
		}
	}
	
	/// <summary>
	/// Each crystal pack goes through IAPTools with the same pending-purchase guard.
	/// </summary>
	void PayCry2 (GameObject obj)
	{
		if (IAPTools.isNowBuying)
            return;
        IAPTools.instance.buyItem (0);
	}
	
	void PayCry2_old (GameObject obj)
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "2");
			}
		}
	}
	
	void PayCry4 (GameObject obj)
	{
		if (IAPTools.isNowBuying)
            return;
        IAPTools.instance.buyItem (1);
	}
	
	void PayCry4_old (GameObject obj)
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "3");
			}
		}
	}

	public void PayMagic ()
	{
		if (IAPTools.isNowBuying)
           return;
       IAPTools.instance.buyItem (5);
	}
	
	public void PayMagic_old ()
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "5");
			}
		}
	}
	
	public void PayAcher ()
	{
		if (IAPTools.isNowBuying)
           return;
       IAPTools.instance.buyItem (4);
	}
	
	public void PayAcher_old ()
	{
		using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject joPlayer = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				joPlayer.Call ("Pay", "9");
			}
		}
	}
	
	/// <summary>
	/// Buys the selected class. The warrior class, or any other string, leads to no purchase.
	/// </summary>
	public void BuyPlayer (GameObject obj)
	{
		if (MainInfro.whatPlayer.Equals ("acher")) {
			PayAcher ();
		} else if (MainInfro.whatPlayer.Equals ("magic")) {
			PayMagic ();
		}
	
	}
	
	/// <summary>
	/// Spawns the floating-label prefab under BigMap and passes it the text, sprite name, scale,
	/// speed and position through NewLabelAnimo.Init.
	/// </summary>
	void CreatLabelAnimo (string text, string name, float scal, float Speed, Vector3 postion)
	{
		GameObject label = (GameObject)Instantiate (LableAnimo);
		label.transform.parent = BigMap.transform;
		label.GetComponent<NewLabelAnimo> ().Init (text, name, scal, Speed, postion);

	}
	
	/// <summary>
	/// Handles a purchase result code. 001 and 002 only animate and redraw the totals, and change
	/// no count here. 005 opens the survival mode and saves that. first is tested separately from
	/// the else-if chain, and any other code does nothing.
	/// </summary>
	void ReceivePay (string money)
	{
		if (money.Equals ("001")) {
			CreatLabelAnimo ("+" + 40, "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			flashGold ();
		} else if (money.Equals ("002")) {
			CreatLabelAnimo ("+" + 100, "cry_new", 0.3F, 1F, new Vector3 (Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
			flashGold ();
		} else if (money.Equals ("003")) {
			flashGold ();
		} else if (money.Equals ("005")) {
			MainInfro.is_shengcun_Unock = 1;
			PlayerPrefs.SetInt (MainValue.SHENGCUNLOCK, 1);
		}
		if (money.Equals ("first")) {
			flashGold ();
		}
    
	}

	/// <summary>
	/// Hides this menu at y = 6000 and shows the gift panel. It is reached from BackState on the
	/// main panel.
	/// </summary>
	private void show_gift_Level_panel ()
	{
		transform.localPosition = new Vector3 (0, 6000, 0);
		gift_Level_panel.gameObject.SetActive (true);
	}
	
	void Update ()
	{
		// The Android back button arrives as KeyCode.Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			can_response_Escape = true;
			// An open gift panel is cancelled and the same press does not step back, so the panel
			// is not reopened at once.
			if (gift_Level_panel.activeSelf) {
				can_response_Escape = false;
				gift_Level_panel.GetComponent<gift_To_Level_ctrl> ().btn_cancel ();
			}
			if (shujing_panel.activeSelf) {
				can_response_Escape = false;
			}
			if (panel_HeartAdd.activeSelf) {
				can_response_Escape = false;
			}
			
			// Escape steps back only when no overlay panel is open and no IAP purchase is pending.
			if (can_response_Escape && !IAPTools.isNowBuying) {
				BackState (null);
			}
		}
	}
}
