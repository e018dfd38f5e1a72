/*
 * Builds in code the object trees that the game's scripts expect for a level. Build registers the
 * shared prefabs first, then makes the menu tree for level 0 or the game tree for any other level.
 * Small helpers create named GameObjects under a parent, add components, and wire buttons that
 * forward a click as a named message to a target. Menu and Game create the objects, then fill the
 * scripts' public fields so each script holds direct references to its panels, labels and sprites.
 * Prefab templates are made with Host.BuildingPrefabs set to true, and it is cleared afterwards.
 */
using UnityEngine;

/// <summary>
/// The engine's part: builds level 0 (the menu) and levels 1-4 (the game scene, the same for each
/// chapter) as the editor would, and registers the prefabs the scripts load. Art is blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Prefabs runs on every load, whether menu or game, so each level registers its prefabs again
	/// before its own tree is built.
	/// </summary>
	public static void Build(int level)
	{
		Prefabs();
		if (level == 0)
			Menu();
		else
			Game();
	}

	/// <summary>
	/// Parents the object only when a parent is given; null leaves it at the scene root. The flag
	/// sets the object's own active state, and an inactive parent still hides an active child in
	/// the hierarchy.
	/// </summary>
	static GameObject Go(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Goes through Go and returns the added component; callers reach the object through its
	/// gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		return Add<UISprite>(name, parent);
	}

	/// <summary>
	/// Without a message, the button is a bare named object with no click handler. With one,
	/// UIButtonMessage sends the message to target, or to the button itself when target is null.
	/// </summary>
	static GameObject Button(string name, GameObject parent, GameObject target = null, string message = null)
	{
		GameObject go = Go(name, parent);
		if (message != null)
		{
			UIButtonMessage m = go.AddComponent<UIButtonMessage>();
			m.target = target;
			m.functionName = message;
		}
		return go;
	}

	/// <summary>
	/// Numbers the sprites from 1. For example, Sprites("Lv_star", p, 3) makes Lv_star1 to Lv_star3
	/// in array slots 0 to 2.
	/// </summary>
	static UISprite[] Sprites(string name, GameObject parent, int count)
	{
		UISprite[] list = new UISprite[count];
		for (int i = 0; i < count; i++)
			list[i] = Sprite(name + (i + 1), parent);
		return list;
	}

	/// <summary>
	/// Each level gets its own UI Root tagged total_Camera, with an 800 by 480 reference size and
	/// one child Camera. It also gets a root-level IAPObj whose 14 pay codes are a fixed prefix
	/// followed by 1 to 14.
	/// </summary>
	static GameObject UiRoot()
	{
		GameObject root = Go("UI Root", null);
		root.tag = "total_Camera";
		ScreenUiFix fix = root.AddComponent<ScreenUiFix>();
		fix.cam = new GameObject[] { Go("Camera", root) };
		fix.Owidth = 800;
		fix.Oheight = 480;
		IAPTools iap = Go("IAPObj", null).AddComponent<IAPTools>();
		iap.HUAWEI_PayCode = new string[14];
		for (int i = 0; i < 14; i++)
			iap.HUAWEI_PayCode[i] = "HUAWEI_PAYCODE_" + (i + 1);
		return root;
	}

	static void Prefabs()
	{
		Host.BuildingPrefabs = true;
		// The button's background sprite sits on the root object itself; the three stars and the
		// label are its children.
		GameObject but = Go("CustomBut", null);
		CusomBu cb = but.AddComponent<CusomBu>();
		cb.butback = but.AddComponent<UISprite>();
		cb.star1 = Sprite("star1", but);
		cb.star2 = Sprite("star2", but);
		cb.star3 = Sprite("star3", but);
		cb.label = Label("label", but);
		Host.RegisterPrefab("CustomBut", but);

		// A loader made without a parent is active, while the menu's loaders get a parent and
		// start hidden, as Loader decides.
		Host.RegisterPrefab("UI/Preload", Loader("Preload", null));

		GameObject heart = Go("heartadd", null);
		HeartPanel(heart);
		Host.RegisterPrefab("UI/heartadd", heart);

		GameObject animo = Go("AnimoLabel", null);
		NewLabelAnimo na = animo.AddComponent<NewLabelAnimo>();
		na.label = animo.AddComponent<UILabel>();
		na.icon = Sprite("icon", animo);
		Host.RegisterPrefab("UI/AnimoLabel", animo);

		GameObject failed = Go("Panel_jifei_not_succeed", null);
		failed.AddComponent<Panel_jifei_not_succeed>();
		Label("Label", failed, "购买失败");
		Host.RegisterPrefab("UI/Panel_jifei_not_succeed", failed);

		Host.RegisterPrefab("warrior", Go("warrior", null));
		Host.RegisterPrefab("ahcer", Go("ahcer", null));
		Host.RegisterPrefab("mgic", Go("mgic", null));
		Host.BuildingPrefabs = false;
	}

	/// <summary>
	/// Active only when made at the root. Its Preload script is given a child sprite named
	/// Progress.
	/// </summary>
	static GameObject Loader(string name, GameObject parent)
	{
		GameObject loader = Go(name, parent, parent == null);
		loader.AddComponent<Preload>().Progress = Sprite("Progress", loader);
		return loader;
	}

	/// <summary>
	/// All three buttons target the panel itself, where HeartAddSc defines handlers with those
	/// exact names.
	/// </summary>
	static void HeartPanel(GameObject panel)
	{
		panel.AddComponent<HeartAddSc>();
		Button("Heart_full", panel, panel, "btn_full_Recover");
		Button("Heart_infinite", panel, panel, "btn_infiniteLife");
		Button("Heart_close", panel, panel, "btn_close");
	}

	/// <summary>
	/// Popups start hidden, and both buttons send to the panel. Names are joined with an
	/// underscore, so ("shuijing_ctrl", p, "btn_close", "btn_receive") makes
	/// shuijing_ctrl_btn_close and shuijing_ctrl_btn_receive. The caller adds the script that
	/// handles them.
	/// </summary>
	static GameObject Popup(string name, GameObject parent, string close, string receive)
	{
		GameObject panel = Go(name, parent, false);
		Button(name + "_" + close, panel, panel, close);
		Button(name + "_" + receive, panel, panel, receive);
		return panel;
	}

	static void Menu()
	{
		GameObject root = UiRoot();
		root.AddComponent<PayMsg>();
		GameObject music = Go("music", null);
		music.AddComponent<MusicPlay>().music = music.AddComponent<AudioSource>();

		// StartMenu starts visible and BigMap hidden. UImenu and BeginButton each get both
		// references so they can switch between the two.
		GameObject start = Go("StartMenu", root);
		GameObject bigMap = Go("BigMap", root, false);
		UImenu uimenu = root.AddComponent<UImenu>();
		uimenu.bigmap = bigMap;
		uimenu.menu = start;
		BeginButton begin = Add<BeginButton>("Bu_Begin", start);
		begin.bigmap = bigMap;
		begin.menu = start;
		Add<QuitButton>("Bu_Quit", start);

		GameObject top = Go("TopMenu", bigMap);
		top.AddComponent<TopMenuSc>();
		UiPadding padding = top.AddComponent<UiPadding>();
		padding.Hmodel = UiPadding.HModel.Nomodel;
		padding.Vmodel = UiPadding.VModel.Top;
		padding.height = 20;
		Label("Heart_Number", top);
		// Five heart sprites, Top_Heart1 to Top_Heart5.
		Sprites("Top_Heart", top, 5);
		Label("Gold_Number", top);
		Label("Cry_Number", top);
		Button("Bu_Gold", top);
		Button("Bu_Crly", top);
		Button("Bu_Heart", top);

		GameObject main = Go("mainpanel", bigMap);
		mainpanel mp = main.AddComponent<mainpanel>();
		Go("Anchor", main);

		GameObject mainMenu = Go("mainMenu", main);
		Sprite("Play_Image", Button("Bu_player", mainMenu));
		Sprite("Sp_Rank", mainMenu);
		Label("La_renwu", mainMenu);
		Label("La_Shengcun_Time", mainMenu);
		foreach (string name in new string[] { "Bu_Shengcun", "Bu_playswich", "Bu_Game_Begin", "Bu_lvup_info", "Bu_Defen", "Bu_SkillBan", "Bu_Dragon", "Bu_hpadd" })
			Button(name, mainMenu);
		foreach (string name in new string[] { "Defen_Number", "Dargon_Number", "Skillban_Number", "Hpadd_Number" })
			Label(name, mainMenu);
		// Story and survival each get their own hidden loader under BigMap.
		CustomsSc story = Add<CustomsSc>("Bu_Story", mainMenu);
		story.style = CustomsSc.Style.Custom;
		story.Preload = Loader("Preload_story", bigMap);
		CustomsSc survival = Add<CustomsSc>("Bu_Survival", mainMenu);
		survival.style = CustomsSc.Style.Shengcun;
		survival.Preload = Loader("Preload_survival", bigMap);

		Go("Midmenu", main);

		// The hidden PayPanel is shared by the pay, close, skill and top-up buttons.
		GameObject pay = Go("PayPanel", bigMap, false);
		Add<PayButton>("Bu_Pay", pay).pay = pay;
		Add<ContrButton>("Bu_Pay_close", pay).ob1 = pay;

		GameObject info = Go("InfoPanel", main);
		NewLvUpSc lvup = info.AddComponent<NewLvUpSc>();
		lvup.Play_name = Label("Info_name", info);
		lvup.Play_lv = Label("Info_lv", info);
		SkillSc skill = info.AddComponent<SkillSc>();
		skill.atk = Label("Skill_atk", info);
		skill.def = Label("Skill_def", info);
		skill.hp = Label("Skill_hp", info);
		skill.mg = Label("Skill_mg", info);
		skill.gb = Label("Skill_gb", info);
		skill.yb = Label("Skill_yb", info);
		// Seven slots, filled through n in the order of the Wich list below. The array size and
		// the list length must stay equal, or the loop writes past the end.
		lvup.skill = new UILabel[7];
		int n = 0;
		foreach (SkillMenuButton.Wich wich in new SkillMenuButton.Wich[] { SkillMenuButton.Wich.Act, SkillMenuButton.Wich.Def, SkillMenuButton.Wich.Speed, SkillMenuButton.Wich.Drangon, SkillMenuButton.Wich.MaxHp, SkillMenuButton.Wich.MpAdd, SkillMenuButton.Wich.Item })
		{
			// The enum name builds the object names, so Act gives Sk_Act, Sk_Act_gold and
			// Sk_Act_lv.
			SkillMenuButton sk = Add<SkillMenuButton>("Sk_" + wich, info);
			sk.wich = wich;
			sk.pay = pay;
			sk.up = sk.gameObject.AddComponent<UISprite>();
			sk.Gold = Label("Sk_" + wich + "_gold", sk.gameObject);
			sk.Lv = Label("Sk_" + wich + "_lv", sk.gameObject);
			lvup.skill[n++] = Label("Info_" + wich, info);
		}
		Add<TopUpButton>("Bu_TopUp", info).pay = pay;

		GameObject shop = Go("ShopObject", main);
		playswich swich = shop.AddComponent<playswich>();
		swich.MusicPlayer = shop.AddComponent<AudioSource>();
		foreach (string name in new string[] { "Main_magic", "Main_warrior", "Main_archer", "Bu_music", "Bu_yinxiao" })
			Sprite(name + "_bg", Button(name, shop));
		foreach (string name in new string[] { "Bu_Buyplay", "Main_Pay_Magic", "Main_Pay_Archer", "Bu_main_left", "Bu_main_right", "Bu_cry_1", "Bu_cry_2", "Bu_cry_4", "Bu_cry_6", "Bu_cry_1000" })
			Button(name, shop);
		Label("First_Label", Button("Bu_cry_first", shop), "首充奖励");
		Label("play_name_main", shop);
		Label("Main_play_info", shop);
		GameObject stars = Go("Info_Lv_main", shop);
		stars.AddComponent<LvStarSc>().stars = Sprites("Lv_star", stars, 3);

		GameObject custom = Go("Custommenu", main);
		CustomUi ui = custom.AddComponent<CustomUi>();
		Label("CusTitle", custom);
		Go("ItemView", custom);
		Button("Cleft", custom);
		Button("Cright", custom);

		GameObject sucess = Go("SucessObject", main);
		SucessMenu sm = sucess.AddComponent<SucessMenu>();
		sm.state = Label("Sucess_state", sucess);
		sm.gold = Label("Sucess_gold", sucess);
		sm.stars = Sprites("Sucess_star", sucess, 3);
		Button("Sucess_Button_back", sucess);
		Button("Sucess_Button", sucess);
		Button("Next_Button", sucess);

		GameObject exit = Go("ExitGame_Ui", main);
		Button("Bu_EeitGame", exit);
		Button("Bu_BackGame", exit);
		Button("Bu_Back_Menu", main);

		// Each gift popup is made with its buttons first; its script is added afterwards and
		// pointed back at mainpanel where needed.
		GameObject lockGift = Popup("gift_To_Lock", bigMap, "btn_cancel", "btn_receive");
		gift_To_Lock lg = lockGift.AddComponent<gift_To_Lock>();
		lg.Mainpanel = main;
		GameObject fightGift = Popup("fight_gift_ctrl_02", bigMap, "btn_close", "btn_receive");
		fight_gift_ctrl_02 fg = fightGift.AddComponent<fight_gift_ctrl_02>();
		GameObject levelGift = Popup("gift_To_Level_ctrl", bigMap, "btn_cancel", "btn_receive");
		levelGift.AddComponent<gift_To_Level_ctrl>().Mainpanel = main;
		GameObject cry = Popup("shuijing_ctrl", bigMap, "btn_close", "btn_receive");
		cry.AddComponent<shuijing_ctrl>().Mainpanel = main;
		GameObject heart = Go("panel_HeartAdd", bigMap, false);
		HeartPanel(heart);
		// The daily gift starts hidden. Its receive button sends btn_receive to the panel itself,
		// where DayAddSc handles it.
		GameObject day = Go("DayAddObject", bigMap, false);
		day.AddComponent<DayAddSc>();
		Button("Day_receive", day, day, "btn_receive");

		// Cross-links are set last, after every panel they point to exists. Both mainpanel_obj and
		// mainpanel_obj_02 refer to the same object.
		mp.DayAddObject = day;
		mp.shujing_panel = cry;
		mp.panel_HeartAdd = heart;
		mp.gift_Level_panel = levelGift;
		ui.gift_To_Lock_obj = lockGift;
		ui.gift_To_Lock_script = lg;
		ui.fight_gift_ctrl_02_obj = fightGift;
		ui.fight_gift_ctrl_02_script = fg;
		ui.mainpanel_obj_02 = main;
		ui.mainpanel_obj = main;
		ui.gift_lcok_panel = lockGift;
		ui.gift_Level_panel = levelGift;
		ui.panel_HeartAdd = heart;
	}

	/// <summary>
	/// The camera carries MainUi and MainSc_02. MainUi's fields are then filled with the HUD,
	/// pause, help and game-over panels, and the world objects are made at the root.
	/// </summary>
	static void Game()
	{
		GameObject cameraObject = Go("Main Camera", null);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		MainUi mainUi = cameraObject.AddComponent<MainUi>();
		cameraObject.AddComponent<MainSc_02>();
		mainUi.MusicPlayer = cameraObject.AddComponent<AudioSource>();

		Host.BuildingPrefabs = true;
		mainUi.SpeedUp = Go("SpeedUp", null);
		GameObject dragon = Go("Dragon", null);
		Host.BuildingPrefabs = false;

		GameObject root = UiRoot();
		GameObject hud = Go("GameUiPanel", root);
		// The HUD is offset to a fixed local position inside the UI Root.
		hud.transform.localPosition = new Vector3(1172f, -220f, 0);
		mainUi.GameUiPanel_obj = hud;
		mainUi.meter = Label("meter", hud);
		mainUi.itemLabel = new UILabel[] { Label("Cry_Label", hud), Label("Dart_Label", hud), Label("Gold_Label", hud) };
		mainUi.Hplabel = Label("Hp_Label", hud);
		mainUi.Hpsp = Sprite("Hp_Bar", hud);
		mainUi.Mpsp = Sprite("Mp_Bar", hud);
		mainUi.Misp = Sprite("Mi_Bar", hud);
		Add<PuseGame>("Bu_Puse", hud);
		Add<PowerAction>("PowerAction", hud).sprite = Sprite("Power_Bar", hud);

		GameObject cry = Popup("shuijing_ctrl_02", root, "btn_close", "btn_receive");
		cry.AddComponent<shuijing_ctrl_02>().GameUiPanel = hud;
		mainUi.panel_shuijing_obj = cry;
		// first keeps the first skill button made, Skill_dragon, so Bu_Cry_Add sends paygame to
		// it. SkillWhat runs from 1 to 4 in array order. The list must stay non-empty, or first is
		// still null when Bu_Cry_Add is wired.
		SkillButton first = null;
		string[] skills = new string[] { "Skill_dragon", "Skill_defen", "Skill_dart", "Skill_hp" };
		for (int i = 0; i < skills.Length; i++)
		{
			SkillButton sb = Add<SkillButton>(skills[i], hud);
			sb.SkillWhat = i + 1;
			sb.Dragon = dragon;
			sb.pay = cry;
			Label(skills[i] + "_number", sb.gameObject);
			if (first == null)
				first = sb;
		}
		Button("Bu_Cry_Add", hud, first.gameObject, "paygame");
		Button("Bu_fight_gift", hud, cameraObject, "show_fight_gift");

		// GameOver is made here, hidden, because RenWuSc.comp needs it; its scripts are added
		// further down.
		GameObject gameOver = Go("GameOver", root, false);
		GameObject renwu = Go("RenWu", hud);
		renwu.AddComponent<RenWuSc>().comp = gameOver;
		// Three task rows, each with two labels and a star, suffixed 1 to 3.
		for (int i = 1; i <= 3; i++)
		{
			Label("Title_Renwu_Infro" + i, renwu);
			Label("Title_Renwu_Num" + i, renwu);
			Sprite("Title_Renwu_Star" + i, renwu);
		}

		GameObject puse = Go("PusePlanel", root);
		mainUi.PusePlanel = puse;
		PusePanelButton.Button[] kinds = new PusePanelButton.Button[] { PusePanelButton.Button.music, PusePanelButton.Button.yinxiao, PusePanelButton.Button.retu, PusePanelButton.Button.back };
		// One pause button for each enum value, named from it, such as Puse_music, each with its
		// own sprite as bc.
		foreach (PusePanelButton.Button kind in kinds)
		{
			PusePanelButton pb = Add<PusePanelButton>("Puse_" + kind, puse);
			pb.button = kind;
			pb.bc = pb.gameObject.AddComponent<UISprite>();
		}

		GameObject help = Go("Help", root);
		help.AddComponent<HelpMainSc>().label = Label("Help_Label", help);
		mainUi.Help = help;

		CompletSc complet = gameOver.AddComponent<CompletSc>();
		complet.scour = Label("Over_Score", gameOver);
		GameOverButton overButton = gameOver.AddComponent<GameOverButton>();
		overButton.complet = complet;
		// Over_back targets GameOver itself, where GameOverButton.handle_back records the run and
		// returns to the menu.
		Button("Over_back", gameOver, gameOver, "handle_back");
		// Relife starts hidden; CompletSc.init shows it for results 2 and 3.
		GameObject relife = Go("Relife", gameOver, false);
		complet.relife = relife;
		total_relift_ctrl rc = relife.AddComponent<total_relift_ctrl>();
		rc.GameOverButton_script = overButton;
		Label("Info_Buy_yes", relife);
		rc.Label_ask_relife_obj = Label("Label_ask_relife", relife, "是否复活").gameObject;
		rc.Label_ask_buy_relife_obj = Label("Label_ask_buy_relife", relife, "购买复活").gameObject;
		rc.label_cur = Label("Relife_cur", relife);
		Button("Relife_yes", relife, relife, "btn_yes");
		Button("Relife_no", relife, relife, "btn_no");
		mainUi.GameOver = gameOver;
		mainUi.panel_gameover_obj = gameOver;

		GameObject fight = Popup("fight_gift_ctrl", root, "btn_close", "btn_receive");
		fight.AddComponent<fight_gift_ctrl>().GameUiPanel = hud;
		mainUi.fight_gift_obj = fight;
		Go("GameItemBuy", root).AddComponent<GameItemBuy>();

		Act_Sc act = Add<Act_Sc>("Acttek", null);
		act.effect = Go("Act_effect", act.gameObject, false);
		mainUi.sky = Add<tk2dSprite>("sky", null);
		// Two background tiles of width 20, placed at x 0 and x 20 so they sit edge to edge.
		for (int i = 0; i < 2; i++)
		{
			UpBackGround_Sc tile = Add<UpBackGround_Sc>("BackGround" + (i + 1), null);
			tile.width = 20;
			tile.transform.localPosition = new Vector3(i * 20, 0, 0);
		}
		TouchAre touch = Add<TouchAre>("TouchAre", null);
		touch.left = Go("Touch_left", touch.gameObject);
		touch.right = Go("Touch_right", touch.gameObject);
	}
}
