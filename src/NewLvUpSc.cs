using UnityEngine;

/// <summary>
/// The info panel: the chosen hero's name and level, and its skill levels.
/// </summary>
public class NewLvUpSc : MonoBehaviour {
	public UILabel Play_name;
	public UILabel Play_lv;
	public UILabel[] skill;//攻击 防御 速度 火焰 血量 魔法 道具

	public void FlashPlayInfo(){
		// An unknown hero leaves both labels as they were.
		if(MainInfro.whatPlayer.Equals("warrior")){
			Play_name.text="战士";
			Play_lv.text="Lv"+MainInfro.LV_WARRIOR;
		}else if(MainInfro.whatPlayer.Equals("acher")){
			Play_name.text="弓箭手";
			Play_lv.text="Lv"+MainInfro.LV_ACHER;
		}else if(MainInfro.whatPlayer.Equals("magic")){
			Play_name.text="魔法师";
			Play_lv.text="Lv"+MainInfro.LV_MAGIC;
		}
	}

	public void FlashSkill(){
		// Shown levels are stored levels plus 1; HPMAX 16 gives HP level 3, shown Lv4.
		int[] lv=new int[]{MainInfro.AtkLv,MainInfro.DefLv,MainInfro.SpeedLv,MainInfro.Boom,(int)((MainInfro.HPMAX-10)/2),(int)MainInfro.MpAddLv,MainInfro.ItemLv};
		for(int i=0;i<skill.Length;i++){
			skill[i].text="Lv"+(lv[i]+1);
		}
	}
}
