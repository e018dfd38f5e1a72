/*
 * Pop-up controller for the main menu. It hides itself and moves Mainpanel back to the origin on
 * close or after a successful purchase, and requests item 11 when asked.
 */
using UnityEngine;


public class shuijing_ctrl : MonoBehaviour
{
	public static shuijing_ctrl instance;
	public static int shuijing_ctrl_type=1;
	public GameObject Mainpanel;
	
	// Use this for initialization
	void Start ()
	{
		instance=this;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void btn_close(){
		Mainpanel.transform.localPosition=new Vector3(0f,0f,0f);
		gameObject.SetActive(false);
	}
	void btn_receive(){
		// Ignored while a purchase is already running.
		if(IAPTools.isNowBuying){
			return;
		}
		// The shared static records which pop-up started the purchase; shuijing_ctrl_02 writes 2
		// here.
		shuijing_ctrl_type=1;
		IAPTools.instance.buyItem(11);
	}
	public void handle_Suc_btn_receive(){
		Mainpanel.transform.localPosition=new Vector3(0f,0f,0f);
		gameObject.SetActive(false);
	}
	void data_handle(){
		
	}
}
