/*
 * Ends a run once and records it once. init stores the result, marks MainUi as over and shows the
 * score, opening the revive panel on a loss. Record then banks the run's gold and, for a cleared
 * stage, saves the best stars and unlock progress to PlayerPrefs.
 */
using UnityEngine;
using System;

/// <summary>
/// The GameOver panel. Result 1 story cleared, 3 story lost, 2 survival lost, 4 survival won.
/// </summary>
public class CompletSc : MonoBehaviour {
	public UILabel scour;//分数
	public GameObject relife;//复活面板
	public int result=0;
	private bool isRecord=false;

	public void init(int re){
		// A nonzero result means init has already run, so further calls are ignored until
		// GameOverButton resets result to 0.
		if(result!=0){
			return;
		}
		result=re;
		MainUi.isGameOver=true;
		scour.text=""+MainUi.Scour;
		if(re==2||re==3){
			relife.SetActive(true);
		}
	}

	/// <summary>
	/// Records the run once, when the player leaves it.
	/// </summary>
	public void Record(){
		if(isRecord){
			return;
		}
		isRecord=true;
		MainInfro.isFailed=(result==2||result==3);
		MainInfro.Old_GameMode=MainInfro.GameModel;
		MainInfro.is_GameOver=true;
		MainInfro.GoldNumber+=GameStatic.R_gold;
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		if(result==1){
			int old=PlayerPrefs.GetInt(MainValue.CUSTOMSOUR+MainInfro.Custom,0);
			// Only a better star count is saved. Start_Number grows by the gain: old 1 and new 3
			// adds 2. Rank is then recomputed as the total divided by 30.
			if(RenWuSc.isComplet>old){
				PlayerPrefs.SetInt(MainValue.CUSTOMSOUR+MainInfro.Custom,RenWuSc.isComplet);
				MainInfro.Start_Number+=RenWuSc.isComplet-old;
				MainInfro.Rank=MainInfro.Start_Number/30;
			}
			// Unlocks the next stage, capped at 40. The saved value is never lowered.
			int unlock=Math.Min(MainInfro.Custom+1,40);
			if(PlayerPrefs.GetInt(MainValue.UNLOCKNUM,1)<unlock){
				PlayerPrefs.SetInt(MainValue.UNLOCKNUM,unlock);
			}
		}
		if(MainInfro.GameModel==MainValue.MODE_SHENGCUN&&MainInfro.is_ShengCun_Cry){
			MainInfro.CryNumber+=10;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			MainInfro.is_ShengCun_Cry=false;
			MainInfro.Shengcun_SaveTime=(int)(DateTime.Now.AddHours(1).Ticks/10000000L);
			PlayerPrefs.SetInt(MainValue.TIME_SHENGCUN,MainInfro.Shengcun_SaveTime);
		}
	}
}
