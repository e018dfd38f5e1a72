using UnityEngine;

/// <summary>
/// The heart panel. It moves the panel that opened it away and brings it back when it closes.
/// </summary>
public class HeartAddSc : MonoBehaviour {
	public static HeartAddSc instance;
	public static int HeartAddSc_type=1;//1 本面板购买；2 主面板购买
	private GameObject panel;

	void Start () {
		instance=this;
	}

	/// <summary>
	/// Moves the opener to y 6000, out of view; closing puts it at the origin.
	/// </summary>
	public void setPanel(GameObject obj){
		panel=obj;
		panel.transform.localPosition=new Vector3(0,6000,0);
	}

	void btn_full_Recover(){
		// Ignored while another purchase is under way.
		if(IAPTools.isNowBuying){
			return;
		}
		HeartAddSc_type=1;
		IAPTools.instance.buyItem(2);
	}

	void btn_infiniteLife(){
		if(IAPTools.isNowBuying){
			return;
		}
		HeartAddSc_type=1;
		IAPTools.instance.buyItem(3);
	}

	void btn_close(){
		panel.transform.localPosition=new Vector3(0,0,0);
		gameObject.SetActive(false);
	}

	public void handle_Suc__full_Recover(){
		MainInfro.Heart_Number=5;
		PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
		PlayerPrefs.Save();
		btn_close();
	}

	public void handle_Suc__infiniteLife(){
		MainInfro.is_Heart_infinite=1;
		PlayerPrefs.SetInt(MainValue.HEART_INFINITE,1);
		// Infinite life also refills hearts to 5 and closes.
		handle_Suc__full_Recover();
	}
}
