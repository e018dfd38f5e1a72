/*
 * In-game version of the same pop-up. It restores GameUiPanel to (1172,-220) when hidden and marks
 * its purchases with type 2.
 */
using UnityEngine;


public class shuijing_ctrl_02 : MonoBehaviour {

	public static shuijing_ctrl_02 instance;
	public GameObject GameUiPanel;
	void Start () {
		instance=this;
	}
	void Update () {
	}
	void btn_close(){
		GameUiPanel.transform.localPosition=new Vector3(1172f,-220f,0f);
		gameObject.SetActive(false);
	}
	void btn_receive(){
		if(IAPTools.isNowBuying){
			return;
		}
		// Uses shuijing_ctrl's static, so only the most recent requester is recorded.
		shuijing_ctrl.shuijing_ctrl_type=2;
		IAPTools.instance.buyItem(11);
	}
	public void handle_Suc_btn_receive(){
		GameUiPanel.transform.localPosition=new Vector3(1172f,-220f,0f);
		gameObject.SetActive(false);
	}
}
