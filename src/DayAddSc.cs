using UnityEngine;

/// <summary>
/// The daily gift: 200 gold once a day.
/// </summary>
public class DayAddSc : MonoBehaviour {
	private mainpanel main;

	public void setMain(mainpanel m){
		main=m;
	}

	void btn_receive(){
		MainInfro.GoldNumber+=200;
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		PlayerPrefs.SetInt("OldDay",System.DateTime.Now.DayOfYear);
		main.flashGold();
		gameObject.SetActive(false);
		main.PanelState(0);
	}
}
