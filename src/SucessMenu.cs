using UnityEngine;

/// <summary>
/// The result panel of the menu: the last run, won or failed, its stars and its gold.
/// </summary>
public class SucessMenu : MonoBehaviour {
	public UILabel state;
	public UILabel gold;
	public UISprite[] stars;

	public void FlashState(){
		if(MainInfro.isFailed){
			state.text="失败";
		}else{
			state.text="成功";
		}
		int star=0;
		if(!MainInfro.isFailed&&MainInfro.Old_GameMode==MainValue.MODE_RENWU){
			star=RenWuSc.isComplet;
		}
		for(int i=0;i<stars.Length;i++){
			stars[i].spriteName=i<star?"STAR_S_yes":"STAR_S_no";
		}
		gold.text="+"+GameStatic.R_gold;
	}

	public void StateClear(){
		state.text="";
		gold.text="";
		for(int i=0;i<stars.Length;i++){
			stars[i].spriteName="STAR_S_no";
		}
	}
}
