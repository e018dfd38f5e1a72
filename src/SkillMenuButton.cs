using UnityEngine;

/// <summary>
/// Upgrade button for one stat, chosen by wich. Every physics step, FixedUpdate reads MainInfro to
/// refresh the level label, the current level NowLv, the price UpGold and the button tint. OnClick
/// uses the NowLv and UpGold from that step to spend gold, raise the stat and save both to
/// PlayerPrefs. When gold is short it opens the pay panel instead. Attack has three levels and
/// every other stat twelve.
/// </summary>
public class SkillMenuButton : MonoBehaviour {
	
	public UILabel Gold;
	public UILabel Lv;//等级显示
	private int UpGold;//升级所需金币
	
	private int NowLv;//当前等级
	public GameObject pay;
	public enum Wich{
		Drangon,
		Speed,
		Act,
		Def,
		MaxHp,
		MpAdd,
		Item
	};
	public Wich wich;

	public UISprite up;//升级按钮背景
	bool isAdle=true;//按钮是否可用
	// Use this for initialization
	void Start () {
	 	 
	}
	
	void OnClick()
    {
		if(wich==Wich.Act)
		{
			// Attack stops at level 2, shown as 3/3; at the cap with enough gold a click does
			// nothing.
			if((MainInfro.GoldNumber>=UpGold)&&NowLv<2)
			{
				MainInfro.GoldNumber-=UpGold;//升级减少金币
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				MainInfro.AtkLv+=1;//攻击等级加一
				NowLv=MainInfro.AtkLv;
				PlayerPrefs.SetInt(MainValue.PREATK,MainInfro.AtkLv);//记录攻击等级
			}
			else if(MainInfro.GoldNumber<UpGold)
			{
				pay.SetActive(true);
			}
		}
		else
		{		
			if(MainInfro.GoldNumber>=UpGold&&NowLv<11)
			{
				MainInfro.GoldNumber-=UpGold;//升级减少金币
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				if(wich==Wich.Drangon)
				{
					MainInfro.Boom+=1;//火焰半径加一
					NowLv=MainInfro.Boom;
					PlayerPrefs.SetInt(MainValue.PREBOOM,MainInfro.Boom);
				}
				else if(wich==Wich.Speed)
				{
					MainInfro.SpeedLv+=1;//速度等级加一
					NowLv=MainInfro.SpeedLv;
					PlayerPrefs.SetInt(MainValue.PRESPEED,MainInfro.SpeedLv);
				}
				else  if(wich==Wich.Def)
				{
					MainInfro.DefLv+=1;//防御等级加一
					NowLv=MainInfro.DefLv;
					PlayerPrefs.SetInt(MainValue.PREDEF,MainInfro.DefLv);
				}
				else  if(wich==Wich.MaxHp)
				{
					MainInfro.HPMAX+=2;//血量上限等级加一
					// Max HP has no level field, so the level comes from HPMAX with 10 as level 0
					// and 2 per level: HPMAX 16 is level 3.
					NowLv=(int)((MainInfro.HPMAX-10)/2);
					PlayerPrefs.SetFloat(MainValue.PREHP,MainInfro.HPMAX);
				}
				else  if(wich==Wich.MpAdd)
				{
					MainInfro.MpAddLv+=1;//mp回复等级加一
					// MpAddLv is cut to an int for the level but saved as a float.
					NowLv=(int)MainInfro.MpAddLv;
					PlayerPrefs.SetFloat(MainValue.PREMPADD,MainInfro.MpAddLv);
				}
				else if(wich==Wich.Item)
				{
					MainInfro.ItemLv+=1;
					NowLv=MainInfro.ItemLv;
					PlayerPrefs.SetInt(MainValue.PREITEM,MainInfro.ItemLv);					
				}
			}
			else if(MainInfro.GoldNumber<UpGold)
			{
				pay.SetActive(true);
			}
		}
    }

	void FixedUpdate () {
		if(wich==Wich.Drangon)
		{
			// Labels show the level plus one over the cap, so level 0 of 11 shows 1/12.
			Lv.text=""+(MainInfro.Boom+1)+"/12";
			NowLv=MainInfro.Boom;
		}
		else if(wich==Wich.Speed)
		{
			Lv.text=""+(MainInfro.SpeedLv+1)+"/12";
			NowLv=MainInfro.SpeedLv;
		}
		else  if(wich==Wich.Act)
		{
			Lv.text=""+(MainInfro.AtkLv+1)+"/3";
			NowLv=MainInfro.AtkLv;
		}
		else  if(wich==Wich.Def)
		{
			Lv.text=""+(MainInfro.DefLv+1)+"/12";
			NowLv=MainInfro.DefLv;
		}
		else  if(wich==Wich.MaxHp)
		{
			Lv.text=""+(((int)((MainInfro.HPMAX-10)/2))+1)+"/12";
			NowLv=(int)((MainInfro.HPMAX-10)/2);
		}
		else  if(wich==Wich.MpAdd)
		{
			Lv.text=""+(MainInfro.MpAddLv+1)+"/12";
			NowLv=(int)MainInfro.MpAddLv;
		}
		else if(wich==Wich.Item)
		{
			Lv.text=""+(MainInfro.ItemLv+1)+"/12";
			NowLv=MainInfro.ItemLv;		
		}
		
		if(wich==Wich.Act)
		{
			// Attack price grows linearly: level 1 costs 3000.
			UpGold=1500+NowLv*1500;//根据当前等级计算升级所需金币
			Gold.text=""+UpGold;
		}
		else
		{
			// Other prices grow with the square of the level: level 3 costs 100+9*30 = 370, and
			// level 10 costs 3100.
			UpGold=100+NowLv*NowLv*30;//根据当前等级计算升级所需金币
			Gold.text=""+UpGold;
		}
		
		int Number;
		if(wich==Wich.Act)
			Number=2;
		else
			Number=11;
		
		// Number is the first level that can no longer be bought, the same caps OnClick uses.
		if(MainInfro.GoldNumber>=UpGold&&NowLv<Number)
		{
			// The tint changes only when availability flips; grey means the upgrade cannot be
			// bought right now.
			if(!isAdle)
			{
				isAdle=true;
				up.color=new Color(1f,1f,1f,1f);		
			}
		}
		else
		{
			if(isAdle)
			{
				isAdle=false;
				up.color=new Color(0.4392157f,0.42352942f,0.42352942f,1f);						
			}
		}
	}
}
