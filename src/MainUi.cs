/*
 * Runs the in-game HUD and camera for one play session and keeps the run's state in static fields
 * that other scripts change directly or through addMp and addHit. Awake spawns the player prefab
 * chosen by MainInfro.whatPlayer, and Start resets the statics through init, then places the
 * camera and player from the screen width. Every fourth frame UIupdate adds distance, sets the
 * speed level, checks end conditions for MODE_RENWU or MODE_SHENGCUN and redraws labels and bars.
 * Each frame also runs the combo timer, bar flashing and the Escape pause. LateUpdate moves the
 * player by Player_Sc.Pspeed and makes the camera follow at offset flyx with shake cy.
 */
using UnityEngine;

public class MainUi : MonoBehaviour {
    /// <summary>
    /// These statics outlive scene loads, so init resets them in Start and again before returning
    /// to the menu.
    /// </summary>
    public static int G_count = 0;
    public static int HitCount = 0;
    public static int Hp = 10;
    public static int isDefan = 0;
    public static int SuperHit = 0;
    public static int DartCount=0;

    public static float PowerP=0;
    public static float Aspeed=2E-4f;
    public static float MP=0;
    public static float P_x=-5;
    public static float P_y=-1.5f;
    public static int BuleFire=0;
    /// <summary>
    /// Distance in world units the camera has travelled since isGameStar turned true; it drives the
    /// speed levels in MODE_RENWU.
    /// </summary>
    public static float Miter = 0;
    public static int Scour = 0;
    public static int Live=2;
    public static int PPadd=4;
    /// <summary>
    /// In MODE_RENWU, CoundAdd is measured against MaxCount for progress and the end of the run. In
    /// MODE_SHENGCUN, each multiple of 20 raises the level.
    /// </summary>
    public static int MaxCount=0;
    public static float NearLand = 0;
    public static float AceXp = 0;
	public static int CoundAdd=0;
    public static int ComLv=0;
	/// <summary>
	/// An HP change waiting to be shown as a floating label; isHurt shows it once and then clears
	/// it.
	/// </summary>
	public static int hpchange=0;

    /// <summary>
    /// Raised by UIupdate; SpeedUpAction spawns an effect each time it goes up.
    /// </summary>
    public static int SpeedLv = 0;
    public static int HardLv = 1;
    /// <summary>
    /// -1 means idle. Any value from 0 upward starts the camera shake in isHurt.
    /// </summary>
    public static float hurtime=-1;
    public static int DrangonNumber;
    public static float BossHp;
    public static float BossHpMax;

    private float screenW;
    private float ImW;
    private float ImH;
    private float scalx;

    public float Swidth;
    /// <summary>
    /// Camera x at the previous UIupdate, so each call adds only the distance covered since then.
    /// </summary>
    public float OldMiter;

    public UILabel [] itemLabel;
    public UILabel meter;
    public UILabel Hplabel;
    public UISprite Hpsp;
    public UISprite Mpsp;
    public UISprite Misp;
    
    private GUIStyle number;
    
    private GameObject player;
    private GameObject LableAnimo;
    
    /// <summary>
    /// Vertical camera offset used only by the hurt shake; it is 0 at rest.
    /// </summary>
    private float cy = 0;
    /// <summary>
    /// Horizontal camera offset from the player at rest, set once in Start.
    /// </summary>
    private float cscalx;
    public static bool isCom=false;
    private float Mptime = 0;
    private float Hptime = 0;
    public static bool isMpChange = false;
    public static bool isHpChange = false;
    
    /// <summary>
    /// The current horizontal offset, which LateUpdate moves between 0 and cscalx.
    /// </summary>
    private float flyx=0;
    public static bool isNoFall=false;
    public static bool isNoEnmy=false;
    private float skytime = 0;
    private float HitTime = 0;
    
    private Transform ctransform;
    private int SpeedLvOld = 0;
    /// <summary>
    /// Score shown on screen, which trails Scour as it counts up.
    /// </summary>
    private int NowScour=0;

    public static bool isPuse=false;
    public static bool isGameOver=false;
    public static bool isGameStar=false;

    public GameObject GameOver;
    public GameObject SpeedUp;
    public GameObject PusePlanel;

    private bool ispuseVis=true;

    public tk2dSprite sky;
    private bool isSky=false;
    public AudioSource MusicPlayer;
    private CompletSc complet;
    private MainSc_02 mainsc;

    public GameObject Help;

    public static Color bcolor = new Color(0.2627451f, 0.47058824f, 1f);
    public static Color hcolor = new Color(1f, 0.5058824f, 0.50588238f);
    public static Color gcolor = new Color(1f, 1f, 0);

    public static MainUi intence;

    private bool can_response_Escape = false;
    public GameObject fight_gift_obj;
    public GameObject GameUiPanel_obj;
    public GameObject panel_shuijing_obj;
    public GameObject panel_gameover_obj;


    /// <summary>
    /// Awake runs before Start, so the player exists when Start positions it. The three character
    /// names map to the Resources prefabs "warrior", "ahcer" and "mgic".
    /// </summary>
    void Awake()
    {
        intence = this;
        if(MainInfro.whatPlayer.Equals("warrior")){
			player = (GameObject)Resources.Load("warrior");			
		}else if(MainInfro.whatPlayer.Equals("acher")){
			player = (GameObject)Resources.Load("ahcer");			
		}else if(MainInfro.whatPlayer.Equals("magic")){
			player = (GameObject)Resources.Load("mgic");			
		}
        
        //clone pally
        player = (GameObject)Instantiate(player,new Vector3(-3.14f,-0.517f,0),player.transform.rotation);
        player.name = "player";
        
    }
    /// <summary>
    /// init runs first so the statics hold fresh run values before anything reads them. When
    /// is_New_Player is below 6, Help is shown and sent SetStep.
    /// </summary>
    void Start()
    {
        init();
        if (MainInfro.is_New_Player >= 6) {
            Help.SetActive(false);
        }
        else {
            Help.SetActive(true);
            Help.SendMessage("SetStep");
        } 
        LableAnimo = (GameObject)Resources.Load("UI/AnimoLabel");
		mainsc = GetComponent<MainSc_02>();
        screenW = Screen.width;
        this.ctransform = transform;
        ctransform.position = new Vector3(0 , 0, 0);
        // With the camera at the origin, p is the world point 30% across the bottom edge, and the
        // player is placed 0.9 units left of it. cscalx is the camera-minus-player gap. If p.x is
        // -2.5, the player stands at -3.4 and cscalx is 3.4, the gap LateUpdate keeps while flyx
        // equals cscalx.
        Vector3 p = camera.ScreenToWorldPoint(new Vector3(screenW*0.3f, 0, camera.nearClipPlane));
        cscalx = ctransform.position.x - (p.x - 0.9f);
        player.transform.position=new Vector3(p.x-0.9f,0,0);

        if (MainInfro.GameModel == MainValue.MODE_RENWU)
        {
            Misp.invert = false;
        }
        if (MainInfro.isMusic)
        {
            MusicPlayer.Play();
        }

        //init 
        PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x, 3000f, 0);
    }
    void Update()
    {
        // Update keeps running with timeScale 0, so the forced collection, the HUD refresh and the
        // Escape key still work while paused, which lets Escape unpause.
        if (Time.frameCount % 30 == 0)
        {
            System.GC.Collect();
        }
        if (Time.frameCount % 4 == 0)
        {
            UIupdate();
        }

        ComAction();
        MpAnimo();
        HpAnimo();
        
        SpeedUpAction();
        
        // Escape toggles pause only while the panel_shuijing, fight-gift and game-over panels are
        // all hidden.
        if (Input.GetKeyDown(KeyCode.Escape)){
            can_response_Escape = true; 
            if (panel_shuijing_obj.activeSelf){can_response_Escape = false; }
            if (fight_gift_obj.activeSelf) { can_response_Escape = false; }
            if (panel_gameover_obj.activeSelf) { can_response_Escape = false; }
            if (can_response_Escape) {
                PuseGame();
            }           
        }
    }

    /// <summary>
    /// SpeedLvOld is instance state starting at 0, so the first rise in a session spawns the
    /// effect. Parenting it to the camera keeps it in view.
    /// </summary>
    private void SpeedUpAction()
    {
        if (SpeedLv > SpeedLvOld)
        {
            GameObject Obj = (GameObject)Instantiate(SpeedUp, new Vector3(ctransform.position.x, ctransform.position.y, SpeedUp.transform.position.z), SpeedUp.transform.rotation);
            Obj.transform.parent=ctransform;
            SpeedLvOld = SpeedLv;
        }
    }

    /// <summary>
    /// Distance covered before isGameStar is dropped, because OldMiter is updated at the end of
    /// every call either way.
    /// </summary>
    private void UIupdate()
    {
        float travel = camera.transform.position.x-OldMiter;
        if(isGameStar)
            Miter += travel;

        // In this mode each stretch of Miter has its own speed level: past 100, 200 and 400 it is
        // 2, 3 and 4, unless HardLv equals that level.
        if (MainInfro.GameModel == MainValue.MODE_RENWU)
        {
			if(Miter>100 && Miter<=200 && HardLv!=2)
			{
				SpeedLv=2;
             
			}
			else if(Miter>200 && Miter<=400 && HardLv!=3)
			{
				SpeedLv=3;
                
			}
            else if (Miter > 400 && HardLv != 4)
            {
                SpeedLv = 4;
                
            }

 
			// With MaxCount 30, CoundAdd 36 stops new enemies and falls, and 51 opens the
			// completion screen with init(1). HP at 0 or below opens it with init(3) instead.
			// These checks repeat on every refresh while they hold, calling init again each time.
			if(CoundAdd>(MaxCount+5))
			{
				isNoEnmy=true;
				isNoFall=true;
			}
            if (CoundAdd > (MaxCount+20))
            {
                if (!GameOver.activeSelf)
                {
                    GameOver.SetActive(true);
                }
                GameOver.GetComponent<CompletSc>().init(1);
               
            }
            else
            {
                if (Hp <= 0)
                {
                    if (!GameOver.activeSelf)
                    {
                        GameOver.SetActive(true);
                    }
                    GameOver.GetComponent<CompletSc>().init(3);
                }
            }
        }
        else if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            // This branch runs only while mainsc.IsNextSence() is false, and SetNextSence is
            // called at its end. The bonus and the next boss HP use the scene before the
            // increment. In scene 1 the score gains 9000 and the new boss has 8000 HP. Defeating
            // the scene 4 boss adds 27000 and ends the run with init(4).
            if (BossHp < 0 && !mainsc.IsNextSence())
            {
                if (MainInfro.Sence < 4)
                {
                    isNoEnmy = true;
                    isNoFall = true;
                    Scour += MainInfro.Sence * 6000 + 3000;
                    BossHp = MainInfro.Sence * 5000 + 3000;
                    MainInfro.Sence += 1;

                    BossHpMax = BossHp;
                    mainsc.SetNextSence();
                }
                else
                {
                    isNoEnmy = true;
                    isNoFall = true;
                    Scour += MainInfro.Sence * 6000 + 3000;
                    BossHp = 0;
                    if (!GameOver.activeSelf)
                    {
                        GameOver.SetActive(true);
                    }
                    GameOver.GetComponent<CompletSc>().init(4);
                }
            }
            // The activeSelf check means a death calls init(2) only once.
            if (Hp <= 0 && !GameOver.activeSelf)
            {
                GameOver.SetActive(true);
                GameOver.GetComponent<CompletSc>().init(2);

            }
            // CoundAdd is bumped right after LevelUp so the same multiple of 20 does not fire
            // again. Since init sets CoundAdd to 0, this branch runs on the first refresh.
            if (CoundAdd % 20 == 0)
            {
                mainsc.LevelUp(MainInfro.Custom+1);
                CoundAdd += 1;
            }
        }
        
        OldMiter = camera.transform.position.x;
        NowScourAdd();
        
        meter.text = string.Empty + NowScour;
        itemLabel[0].text = string.Empty + MainInfro.CryNumber;
        itemLabel[1].text = string.Empty + DartCount;
        itemLabel[2].text = string.Empty+GameStatic.R_gold;
        Hplabel.text=Hp+" /"+MainInfro.HPMAX;
        // Mpsp treats PowerP as a 0–100 value. Misp shows the boss HP left in MODE_SHENGCUN and
        // CoundAdd / MaxCount progress otherwise.
        Hpsp.fillAmount=(Hp)/(MainInfro.HPMAX);
        Mpsp.fillAmount=PowerP/100;
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            Misp.fillAmount = BossHp/BossHpMax;
        }
        else
        {
            Misp.fillAmount = (CoundAdd * 1.0f) / MaxCount;
        }
    }

    /// <summary>
    /// Moves the shown score toward the real score in steps of 1000, 100, 10 or 1 so it appears to
    /// count up.
    /// </summary>
    public void NowScourAdd()
    {
        if (Scour > NowScour)
        {
            // With a gap of 2500 the shown score rises 1000 per refresh. A gap of 31–100 climbs by
            // 10 and a gap of 1–30 by 1, so the last 30 points take up to 30 refreshes.
            int gap=Scour - NowScour;
            if (gap > 1000)
            {
                NowScour += 1000;
            }
            else if (gap > 100)
            {
                NowScour += 100;
            }
            else if (gap > 30)
            {
                NowScour += 10;
            }
            else if (gap >= 1)
            {
                NowScour += 1;
            }
        }
    }
	/// <summary>
	/// Every call adds score; with HitCount 3 and HardLv 1 that is 31 + 3 * 11 * 1 = 64. MpAddLv is
	/// a percent bonus, so mp 10 with MpAddLv 20 gives addValue 12.
	/// </summary>
	public static void addMp(float mp){
        //let the Scour up when kill enemy
        Scour += 31 + (HitCount) * 11 * HardLv;
        float addValue = mp * (1 + MainInfro.MpAddLv/100f);
		// During a combo, the value cuts the elapsed combo time by 0.1 per point when enough
		// remains, extending the 10-second combo, and it fills PowerP. During fire run, MP is left
		// unchanged.
		if(isCom){
            if (comtime >= 0.1f * addValue)
            {
                comtime -= 0.1f * addValue;
            }
			PowerP+=0.5f*addValue;
		}else if(Player_Sc.isFireRun==false)
		{
            // Gains apply only while MP is below MPMAX and losses only while MP is above 0, but a
            // single step can still carry MP past either bound.
            if (MP < MainInfro.MPMAX && mp > 0)
            {
                MP += addValue;
                if (!isMpChange)
                    isMpChange = true;
            }
            else if (MP > 0 && mp < 0)
            {
                MP += addValue;
                if (!isMpChange)
                    isMpChange = true;
            }
        }
    }


    
    /// <summary>
    /// Seconds spent in the current combo; ComAction ends the combo at 10.
    /// </summary>
    public static float comtime=0;
    /// <summary>
    /// The combo timer stops advancing during fire run. Outside both combo and fire run, HitTime
    /// builds while HitCount is positive and clears the count after 5 seconds; addHit does not
    /// reset HitTime.
    /// </summary>
    private void ComAction()
    {
        if (isCom)
        {
            if (HitTime != 0)
            {
                HitTime = 0;
            }
            if (comtime >= 10)
            {
                isCom = false;
                comtime = 0;
            }else if(Player_Sc.isFireRun==false){
				comtime += Time.deltaTime;
			}
		}else if(!isCom && !Player_Sc.isFireRun){
			if(HitCount>0){
				HitTime+=Time.deltaTime;
				if(HitTime>5)
				{
					HitCount=0;
					HitTime=0;
				}
			}
		}
    }
    
    /// <summary>
    /// While MP is full, the bar alpha cycles over 2 seconds: 0.7 at Mptime 0, 0 at 1, and back to
    /// 0.7 at 2. Otherwise it stays at 0.7.
    /// </summary>
    private void MpAnimo()
    {
        if (MP >= MainInfro.MPMAX)
        {
            if (Mptime < 1)
            {
                Mpsp.alpha = (1 - Mptime)*0.7f ;
            }
            else
            {
                Mpsp.alpha = (Mptime-1)*0.7f;
            }
            Mptime += Time.deltaTime;
            if (Mptime > 2)
            {
                Mptime = 0;
            }

        }
        else if (Mpsp.alpha!=0.7f)
        {
            Mpsp.alpha = 0.7f;
        }
        
    }
    /// <summary>
    /// Each isHpChange triggers one 0.4-second blink: alpha falls from 1 to 0 by 0.2 seconds, rises
    /// back by 0.4, and then the flag clears.
    /// </summary>
    private void HpAnimo()
    {
        if (isHpChange)
        {
            if (Hptime < 0.2)
            {
                Hpsp.alpha = 1 - Hptime *5;
            }
            else
            {
                Hpsp.alpha = Hptime *5- 1;
            }
            Hptime += Time.deltaTime;
            if (Hptime > 0.4)
            {
                isHpChange = false;
                Hptime = 0;
            }
            
        }
    }
    
    /// <summary>
    /// LateUpdate runs after every Update, so the camera follows the player's final position for
    /// the frame.
    /// </summary>
    void LateUpdate(){
        isHurt();
        //天空特效
        if (Player_Sc.isFireRun)
        {
               // The sky fades out over one second when fire run starts and fades back in after it
               // ends.
               if (skytime <= 1)
               {
                   sky.color = new Color(1,1,1, 1-skytime);
                   skytime += Time.deltaTime;
               }
        }
        else
        {
            if(skytime>0){
				sky.color = new Color(1,1,1, 1-skytime);
				skytime -= Time.deltaTime;
			}
         }
        // While flying, or for the warrior during fire run or combo, the offset shrinks at 1.5 per
        // second to 0, centering the camera on the player. Otherwise it grows back at 3 per second
        // and snaps to cscalx.
        if(Player_Sc.Action==Player_Sc.AC_FLY||((Player_Sc.isFireRun ||isCom) &&MainInfro.whatPlayer.Equals("warrior")))
        {
            if(flyx>0){
                flyx -= 1.5f * Time.deltaTime;    
            }else{
                flyx=0;
            }
        }else{
            if(flyx<cscalx)
            {
                flyx += 3f * Time.deltaTime;
            }else if(flyx!=cscalx){
                flyx=cscalx;
            }
        }

        // Movement scales with Time.deltaTime so speed does not depend on frame rate, and it stops
        // once the player is dead.
        if (player&&(Player_Sc.Action != Player_Sc.AC_DEAD))
        {
            //从新计算玩家位置
            player.transform.Translate(Player_Sc.Pspeed * 50 * Time.deltaTime,0,0);
        }
        ctransform.position = new Vector3(player.transform.position.x + flyx, cy, -10);
    }
	/// <summary>
	/// Hits count only during a combo or fire run; HitCount raises the score awarded by addMp.
	/// </summary>
	public static void addHit(){
		if(isCom||Player_Sc.isFireRun)
			HitCount+=1;
	}
    private void CreatLabelAnimo(string text, float scal, float Speed, Vector3 postion)
    {
        GameObject LBAInstanct = (GameObject)Instantiate(LableAnimo);
        LBAInstanct.GetComponent<NewLabelAnimo>().Init(text, scal, Speed, postion);
    }




    /// <summary>
    /// The shake moves cy by 0.05 once per frame, alternating direction across eight 25 ms slots
    /// that span 0.2 seconds. Then cy resets to 0 and hurtime to -1. The net offset depends on how
    /// many frames land in each slot, so that final reset is what levels the camera.
    /// </summary>
    private void isHurt()
    {
        if (hpchange != 0)
        {
            if (hpchange > 0)
            {
                CreatLabelAnimo("+"+hpchange+"Hp",0.004f, 0.015f, player.transform.position);
            }
            else
            {
                CreatLabelAnimo(string.Empty + hpchange + "Hp",0.004f, 0.015f, player.transform.position);
            }
            hpchange = 0;
        }
        
        if (hurtime > -1)
        {
            if (hurtime < 0.025)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.025 && hurtime < 0.05)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.05 && hurtime < 0.075)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.075 && hurtime < 0.1)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.1 && hurtime < 0.125)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.125 && hurtime < 0.15)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.15 && hurtime < 0.175)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.175 && hurtime < 0.2)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.2)
            {
                cy =0;
                hurtime = -1;
            }
            if (hurtime > -1)
            {
                hurtime += Time.deltaTime;

            }
        }
    }
    /// <summary>
    /// Setting Time.timeScale to 1 undoes a pause left over from the last run. Live and PPadd are
    /// set to 1 and 2 here, not the field initial values 2 and 4.
    /// </summary>
    public static void init(){
        Time.timeScale = 1;
        isPuse = false;
        Scour = 0;
        isGameOver = false;
        isGameStar = false;
        PowerP = 0;
        Aspeed=0.0002f;
        isDefan = 0;
        MP= 0;
        BuleFire = 0;
        Live = 1;
        PPadd = 2;
        SpeedLv = 0;
        G_count = 0;
        isMpChange = false;
        isHpChange = false;
        isNoFall = false;
        isNoEnmy = false;
        Miter = 0;
        AceXp = 0;
        ComLv = 0;
        comtime = 0;
        isCom=false;
        CoundAdd = 0;
        NearLand = 0;
        Hp = (int)MainInfro.HPMAX;
        P_x = -5;
        P_y = -1.3f;
       
        DartCount=0;
        BuleFire=0;
        HitCount=0;

        // The first boss HP follows the current scene: 8000 in scene 1.
        BossHp = MainInfro.Sence*5000+3000;
        BossHpMax = BossHp;
    }

    /// <summary>
    /// Saves the gold count when the game scene is torn down.
    /// </summary>
    void OnDestroy()
    {
        System.GC.Collect();
        PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
    }

    /// <summary>
    /// Toggles pause by freezing Time.timeScale and moving the pause panel between y 220 and y
    /// 3000, where Start parks it out of view.
    /// </summary>
    public void PuseGame()
    {
        if (!isPuse)
        {
            isPuse = true;
            Time.timeScale = 0;
            PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x, 220f, 0);
        }
        else
        {
            isPuse = false;
            Time.timeScale = 1;
            PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x, 3000f, 0);
        }
    }

    /// <summary>
    /// init runs first, so the menu scene does not start with timeScale 0 or leftover run state.
    /// </summary>
    public void BackMenu()
    {
        init();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Returns the new music state after toggling it.
    /// </summary>
    public bool MusicControl()
    {
        if (MainInfro.isMusic)
        {
            MainInfro.isMusic = false;
            MusicPlayer.Pause();
            return false;
        }
        else
        {
            MainInfro.isMusic = true;
            MusicPlayer.Play();
            return true;
        }
    }


    /// <summary>
    /// Moves the game UI panel far off screen and pauses through isPuse and timeScale before
    /// showing the gift panel. Update ignores Escape while this panel is shown.
    /// </summary>
    public void show_fight_gift()
    {
        GameUiPanel_obj.transform.localPosition = new Vector3(1172f, 9999f, 0);
        isPuse = true;
        Time.timeScale = 0;
        fight_gift_obj.SetActive(true);
    }
}
