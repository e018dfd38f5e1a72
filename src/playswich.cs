/*
 * Drives the character-select screen. Selection state lives in MainInfro.whatPlayer and is saved
 * under PREPLAY. Each input changes it, then swichPlayer redraws the carousel, level stars, text
 * and buy buttons. Start must find the scene objects before anything else touches them. The music
 * and sound flags are forced once, on the first Update, from IAPTools.isCanPlaySound. ReceivePay
 * unlocks a purchased character and redraws.
 */
using UnityEngine;

public class playswich : MonoBehaviour {
	private GameObject Bu_magic,Bu_warrior,Bu_acher,Bu_left,
						Bu_right,Bu_music,Bu_yinxiao;
	private UILabel Lv_label,play_name,C_label,play_info;
	private UISprite Bg_magic,Bg_warrior,Bg_acher,Bg_music,Bg_yinxiao;
	private GameObject mainpanel,BigMap,Main_Pay_Magic,Main_Pay_Archer,Bu_Buyplay;
	private mainpanel Main;
	/// <summary>
	/// Tint applied to the two characters that are not selected.
	/// </summary>
	private Color gray=new Color(0.196078449f,0.196078449f,0.196078449f);
	private LvStarSc lvstar;
	private NewLvUpSc lvup;
	public AudioSource MusicPlayer;
	/// <summary>
	/// Set on the first Update so handle_check_once runs exactly once, after Start has finished.
	/// </summary>
	private bool check_once=false;
	/// <summary>
	/// Overrides both saved audio flags: both on (music playing) when IAPTools allows sound,
	/// otherwise both off and paused. The music sprite is then chosen from the flag just set.
	/// </summary>
	void handle_check_once(){
		if(IAPTools.isCanPlaySound){
			MainInfro.isMusic=true;
			MusicPlayer.Play();
			MainInfro.isYinxiao=true;
			Bg_yinxiao.spriteName="yinxiao";
			if(!MainInfro.isMusic){
				Bg_music.spriteName="music_p";
			}else{
				Bg_music.spriteName="music";
			}
		}else{
			MainInfro.isMusic=false;
			MusicPlayer.Pause();
			MainInfro.isYinxiao=false;
			Bg_yinxiao.spriteName="yinxiao_p";
			if(!MainInfro.isMusic){
				Bg_music.spriteName="music_p";
			}else{
				Bg_music.spriteName="music";
			}
		}
	}
	/// <summary>
	/// Order matters: InitObject fills every field that InitState and InitMusic use.
	/// </summary>
	void Start () {
		InitObject();
		InitState();
		InitMusic();
	}
	void Update () {
		if(!check_once){
			check_once=true;
			handle_check_once();
		}
	}
	/// <summary>
	/// Tapping the already selected warrior moves on to magic; tapping it while another is selected
	/// picks it. The magic and archer handlers follow the same pattern: magic then archer, archer
	/// then warrior.
	/// </summary>
	private void PressBu_warrior(GameObject obj){
		if(!MainInfro.whatPlayer.Equals("warrior")){
			MainInfro.whatPlayer="warrior";
		}else{
			MainInfro.whatPlayer="magic";
		}
		swichPlayer(MainInfro.whatPlayer);
		PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
		InitState();
		Main.FlashImage();
	}
	public void flashLv(int lv){
		lvstar.setLv(lv);
	}
	private void PressBu_acher(GameObject obj){
		if(!MainInfro.whatPlayer.Equals("acher")){
			MainInfro.whatPlayer="acher";
		}else{
			MainInfro.whatPlayer="warrior";
		}
		swichPlayer(MainInfro.whatPlayer);
		PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
		InitState();
		Main.FlashImage();
	}
	private void PressBu_magic(GameObject obj){
		if(!MainInfro.whatPlayer.Equals("magic")){
			MainInfro.whatPlayer="magic";
		}else{
			MainInfro.whatPlayer="acher";
		}
		swichPlayer(MainInfro.whatPlayer);
		PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
		InitState();
		Main.FlashImage();
	}
	/// <summary>
	/// Each arrow picks the character that swichPlayer places on that side. From warrior, left
	/// gives archer (shown at -300) and right gives magic (+300). An unknown whatPlayer matches no
	/// case and stays as it is, but is still saved.
	/// </summary>
	private void Press_JianTou(GameObject obj){
		if(obj==Bu_left){
			switch(MainInfro.whatPlayer){
				case "warrior":
					MainInfro.whatPlayer="acher";swichPlayer(MainInfro.whatPlayer);
				break;
				case "acher":
					MainInfro.whatPlayer="magic";swichPlayer(MainInfro.whatPlayer);
				break;
				case "magic":
					MainInfro.whatPlayer="warrior";swichPlayer(MainInfro.whatPlayer);
				break;
			}
		}else if(obj==Bu_right){
			switch(MainInfro.whatPlayer){
				case "warrior":
				MainInfro.whatPlayer="magic";swichPlayer(MainInfro.whatPlayer);
				break;
				case "acher":
				MainInfro.whatPlayer="warrior";swichPlayer(MainInfro.whatPlayer);
				break;
				case "magic":
				MainInfro.whatPlayer="acher";swichPlayer(MainInfro.whatPlayer);
				break;
			}
		}
		PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
		InitState();
		Main.FlashImage();
	}
	/// <summary>
	/// Puts the named character in the centre at full scale and colour, and the other two at ±300
	/// with scale 0.85 and gray. It also sets the name, description and level stars. An unknown
	/// name changes nothing.
	/// </summary>
	private void swichPlayer(string name){
		switch(name){
			case "warrior":
				Bg_warrior.color=new Color(1f,1f,1f);Bg_magic.color=gray;Bg_acher.color=gray;
				Bu_warrior.transform.localScale=new Vector3(1f,1f,1f);
		        Bu_warrior.transform.localPosition=new Vector3(0f,0f,0f);
		        Bu_acher.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_acher.transform.localPosition=new Vector3(-300f,0f,0f);
		        Bu_magic.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_magic.transform.localPosition=new Vector3(300f,0f,0f);
				play_name.text="战士";play_info.text="战士拥有最高的生命值,并且可以用剑气攻击远处的敌人.";
				lvstar.setLv(MainInfro.LV_WARRIOR);
				// The warrior never shows the buy buttons.
				Bu_Buyplay.SetActive(false);Main_Pay_Archer.SetActive(false);Main_Pay_Magic.SetActive(false);
			break;
			case "acher":
				Bg_warrior.color=gray;Bg_magic.color=gray;Bg_acher.color=new Color(1f,1f,1f);
				Bu_acher.transform.localScale=new Vector3(1f,1f,1f);
		        Bu_acher.transform.localPosition=new Vector3(0f,0f,0f);
		        Bu_magic.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_magic.transform.localPosition=new Vector3(-300f,0f,0f);
		        Bu_warrior.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_warrior.transform.localPosition=new Vector3(300f,0f,0f);
				play_name.text="弓箭手";play_info.text="弓箭手拥有最远的攻击距离,并且可以使用三级跳跃.";
				lvstar.setLv(MainInfro.LV_ACHER);
				// A level of 0 or below means the archer is not owned, so the buy button and
				// archer pay panel are shown.
				if(MainInfro.LV_ACHER<=0){
					Bu_Buyplay.SetActive(true);Main_Pay_Archer.SetActive(true);Main_Pay_Magic.SetActive(false);
				}else{
					Bu_Buyplay.SetActive(false);Main_Pay_Archer.SetActive(false);Main_Pay_Magic.SetActive(false);
				}
			break;
			case "magic":
				Bg_warrior.color=gray;Bg_magic.color=new Color(1f,1f,1f);Bg_acher.color=gray;
				Bu_magic.transform.localScale=new Vector3(1f,1f,1f);
		        Bu_magic.transform.localPosition=new Vector3(0f,0f,0f);
		        Bu_warrior.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_warrior.transform.localPosition=new Vector3(-300f,0f,0f);
		        Bu_acher.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
		        Bu_acher.transform.localPosition=new Vector3(300f,0f,0f);
				play_name.text="魔法师";
				play_info.text="魔法师拥有中等距离的范围攻击魔法,并且可以使用滑行技能.";
				lvstar.setLv(MainInfro.LV_MAGIC);
				if(MainInfro.LV_MAGIC<=0){
					Bu_Buyplay.SetActive(true);Main_Pay_Archer.SetActive(false);Main_Pay_Magic.SetActive(true);
				}else{
					Bu_Buyplay.SetActive(false);Main_Pay_Archer.SetActive(false);Main_Pay_Magic.SetActive(false);
				}
			break;
		}
	}
	private void PressMusic(GameObject obj){
		if(MainInfro.isMusic){
			MainInfro.isMusic=false;
			MusicPlayer.Pause();
		}else{
			MainInfro.isMusic=true;
			MusicPlayer.Play();
		}
		if(!MainInfro.isMusic){
			Bg_music.spriteName="music_p";
		}else{
			Bg_music.spriteName="music";
		}
	}
	private void PressYinxiao(GameObject obj){
		if(MainInfro.isYinxiao){
			MainInfro.isYinxiao=false;
			Bg_yinxiao.spriteName="yinxiao_p";
		}else{
			MainInfro.isYinxiao=true;
			Bg_yinxiao.spriteName="yinxiao";
		}
	}
	private void InitState(){
		swichPlayer(MainInfro.whatPlayer);
	}
	private void InitMusic(){
		if(!MainInfro.isMusic){
			Bg_music.spriteName="music_p";MusicPlayer.Pause();
		}else{
			Bg_music.spriteName="music";MusicPlayer.Play();
		}
		if(!MainInfro.isYinxiao){
			Bg_yinxiao.spriteName="yinxiao_p";
		}else{
			Bg_yinxiao.spriteName="yinxiao";
		}
	}
	/// <summary>
	/// Every lookup is by object name, so renaming any of these scene objects breaks Start.
	/// </summary>
	private void InitObject(){
		Bu_magic=GameObject.Find("Main_magic");
		Bu_warrior=GameObject.Find("Main_warrior");
		Bu_acher=GameObject.Find("Main_archer");
		Bu_Buyplay=GameObject.Find("Bu_Buyplay");
        Main_Pay_Magic=GameObject.Find("Main_Pay_Magic");
		Main_Pay_Archer=GameObject.Find("Main_Pay_Archer");
		Bu_left=GameObject.Find("Bu_main_left");
		Bu_right=GameObject.Find("Bu_main_right");
		Bu_music=GameObject.Find("Bu_music");
		Bu_yinxiao=GameObject.Find("Bu_yinxiao");
		Bg_magic=Bu_magic.GetComponentInChildren<UISprite>();
		Bg_warrior=Bu_warrior.GetComponentInChildren<UISprite>();
		Bg_acher=Bu_acher.GetComponentInChildren<UISprite>();
		Bg_music=Bu_music.GetComponentInChildren<UISprite>();
		Bg_yinxiao=Bu_yinxiao.GetComponentInChildren<UISprite>();
		play_name=GameObject.Find("play_name_main").GetComponent<UILabel>();
		play_info=GameObject.Find("Main_play_info").GetComponent<UILabel>();
		mainpanel=GameObject.Find("mainpanel");
		BigMap=GameObject.Find("BigMap");
		lvstar=GameObject.Find("Info_Lv_main").GetComponent<LvStarSc>();
		Main=mainpanel.GetComponent<mainpanel>();
		
		// Both arrows share one handler, which tells them apart by comparing the sender with
		// Bu_left and Bu_right.
		UIEventListener.Get(Bu_warrior).onClick=PressBu_warrior;
		UIEventListener.Get(Bu_acher).onClick=PressBu_acher;
		UIEventListener.Get(Bu_magic).onClick=PressBu_magic;
		UIEventListener.Get(Bu_Buyplay).onClick=BuyPlay;
		
		UIEventListener.Get(Bu_left).onClick=Press_JianTou;
		UIEventListener.Get(Bu_right).onClick=Press_JianTou;
		UIEventListener.Get(Bu_music).onClick=PressMusic;
		UIEventListener.Get(Bu_yinxiao).onClick=PressYinxiao;
	}
	/// <summary>
	/// A purchase raises the level only from 0 to 1, so an existing higher level is kept. The level
	/// is saved under the literal key, then the screen is redrawn to hide the buy button.
	/// </summary>
	private void ReceivePay(string money){
		if(money.Equals("magic")){
			if(MainInfro.LV_MAGIC==0){
				MainInfro.LV_MAGIC=1;
			}
			PlayerPrefs.SetInt("magic",MainInfro.LV_MAGIC);
			InitState();
		}else if(money.Equals("acher")){
			if(MainInfro.LV_ACHER==0){
				MainInfro.LV_ACHER=1;
			}
			PlayerPrefs.SetInt("acher",MainInfro.LV_ACHER);
			InitState();
		}
	}
	
	/// <summary>
	/// Redraws at once; the unlock itself arrives later through ReceivePay.
	/// </summary>
	private void BuyPlay(GameObject obj){
		Main.BuyPlayer(obj);
		InitState();
	}
}
