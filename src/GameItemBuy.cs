/*
 * On a crystal purchase success, adds 200 crystals and saves the total immediately.
 */
using UnityEngine;

public class GameItemBuy : MonoBehaviour {
	public static GameItemBuy instance;

	void Start () {
		instance=this;
	}

	public void handle_Suc__shuijingTotal(){
		MainInfro.CryNumber+=200;
		PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
		PlayerPrefs.Save();
	}
}
