/*
 * Holds the player's progress and settings as statics shared by the menu and game scripts. The
 * static constructor loads them from PlayerPrefs the first time the class is used, with defaults
 * for missing keys, such as 5 hearts, a maximum HP of 10 and the warrior hero. Prices and the MP
 * maximum are fixed starting values. NextSence maps the current mode and stage to the chapter to
 * load.
 */
using UnityEngine;

public class MainInfro {
	public static int GoldNumber;
	public static int CryNumber;
	public static int YBNumber;
	public static int defen_number;
	public static int skillban_number;
	public static int dargon_number;
	public static int hpadd_number;
	public static int relife_Num;

	//价格
	public static int defen_pay=5;//水晶
	public static int hpadd_pay=5;//水晶
	public static int skillban_pay=200;
	public static int skillban_pay_02=100;
	public static int dargon_pay=300;
	public static int dargon_pay_02=150;
	public static int CrySub=10;
	public static int GoldAdd=1000;

	//体力
	public static int Heart_Number;
	public static int is_Heart_infinite;
	public static int Heart_SaveTime;
	public static int Shengcun_SaveTime;

	//角色
	public static string whatPlayer;
	public static int LV_WARRIOR;
	public static int LV_ACHER;
	public static int LV_MAGIC;
	public static float HPMAX;
	public static float MPMAX=100;
	public static float MpAddLv;
	public static int AtkLv;
	public static int DefLv;
	public static int SpeedLv;
	public static int Boom;
	public static int ItemLv;

	public static bool isMusic=true;
	public static bool isYinxiao=true;
	public static bool isFailed;
	public static bool is_GameOver;
	public static bool is_ShengCun_Cry;

	public static int Custom=1;
	public static int Sence=1;
	public static int GameModel=MainValue.MODE_RENWU;
	public static int Old_GameMode=MainValue.MODE_RENWU;
	public static int BackSence;
	public static int isFirst;
	public static int is_shengcun_Unock;
	public static int is_New_Player;
	public static int Start_Number;
	public static int Rank;

	/// <summary>
	/// Runs once per process, so later writes to PlayerPrefs are not read back into these fields.
	/// Callers keep both in step, as CompletSc.Record does.
	/// </summary>
	static MainInfro()
	{
		GoldNumber=PlayerPrefs.GetInt(MainValue.PREGOLD,0);
		CryNumber=PlayerPrefs.GetInt(MainValue.PRECRY,0);
		defen_number=PlayerPrefs.GetInt(MainValue.PREDEFEN,0);
		skillban_number=PlayerPrefs.GetInt(MainValue.PRESKILLBAN,0);
		dargon_number=PlayerPrefs.GetInt(MainValue.PREDARGON,0);
		hpadd_number=PlayerPrefs.GetInt(MainValue.PREHPADD,0);
		relife_Num=PlayerPrefs.GetInt("relife_Num",0);
		Heart_Number=PlayerPrefs.GetInt(MainValue.HEART_NUMBER,5);
		is_Heart_infinite=PlayerPrefs.GetInt(MainValue.HEART_INFINITE,0);
		Heart_SaveTime=PlayerPrefs.GetInt(MainValue.TIME_HEART,0);
		Shengcun_SaveTime=PlayerPrefs.GetInt(MainValue.TIME_SHENGCUN,(int)(System.DateTime.Now.Ticks/10000000L));
		whatPlayer=PlayerPrefs.GetString(MainValue.PREPLAY,"warrior");
		// The warrior's level is fixed at 1. The archer and mage levels load from their keys and
		// default to 0.
		LV_WARRIOR=1;
		LV_ACHER=PlayerPrefs.GetInt("acher",0);
		LV_MAGIC=PlayerPrefs.GetInt("magic",0);
		HPMAX=PlayerPrefs.GetFloat(MainValue.PREHP,10);
		MpAddLv=PlayerPrefs.GetFloat(MainValue.PREMPADD,0);
		AtkLv=PlayerPrefs.GetInt(MainValue.PREATK,0);
		DefLv=PlayerPrefs.GetInt(MainValue.PREDEF,0);
		SpeedLv=PlayerPrefs.GetInt(MainValue.PRESPEED,0);
		Boom=PlayerPrefs.GetInt(MainValue.PREBOOM,0);
		ItemLv=PlayerPrefs.GetInt(MainValue.PREITEM,0);
		isFirst=PlayerPrefs.GetInt(MainValue.ISFIRST,0);
		is_shengcun_Unock=PlayerPrefs.GetInt(MainValue.SHENGCUNLOCK,0);
		// 40个关卡的星数之和,满分120
		for(int i=1;i<=40;i++){
			Start_Number+=PlayerPrefs.GetInt(MainValue.CUSTOMSOUR+i,0);
		}
		// Integer division: 65 stars gives a Rank of 2.
		Rank=Start_Number/30;
	}

	/// <summary>
	/// The chapter a run plays: 1 in survival, else the chapter of stage Custom, 10 stages each.
	/// A story run past the last stage plays stage 40.
	/// </summary>
	public static int NextSence()
	{
		if(GameModel==MainValue.MODE_SHENGCUN){
			return 1;
		}
		// Clamping writes back into Custom itself, so the stage stays at 40 afterwards.
		if(Custom>40){
			Custom=40;
		}
		// Stages 1 to 10 map to chapter 1 and stage 40 to chapter 4. For example, stage 23 gives
		// 22/10+1 = 3.
		return (Custom-1)/10+1;
	}
}
