using UnityEngine;

/// <summary>
/// Revive prompt on game over. Each frame it reads MainInfro.relife_Num to switch between the
/// revive and buy texts and to show the count. btn_yes spends one revive and calls GameOverButton's
/// revive, or with none left starts buying item 8 through IAPTools; btn_no goes back in both cases.
/// handle_Suc_relife adds three revives and saves the count.
/// </summary>
public class total_relift_ctrl : MonoBehaviour {

	public static total_relift_ctrl instance=null;
	
	UILabel Info_Buy_yes;
	GameObject BigMap;
	public GameObject Label_ask_relife_obj;
	public GameObject Label_ask_buy_relife_obj;

	public UILabel label_cur;
	
	public GameOverButton GameOverButton_script;
	
	// Use this for initialization
	void Start () {
		// Set in Start, so instance stays null until this object has started, and the last one to
		// start replaces any earlier one.
		instance = this;
		Info_Buy_yes= GameObject.Find("Info_Buy_yes").GetComponent<UILabel>();
		BigMap=GameObject.Find("BigMap");
		if(MainInfro.relife_Num>0)
		{
			Info_Buy_yes.text="是";
		}
		else
		{
			Info_Buy_yes.text="购买";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(MainInfro.relife_Num>0)
		{
			Info_Buy_yes.text="是";
		}
		else
		{
			Info_Buy_yes.text="购买";
		}
		
		auto_check();
	}
	
	void auto_check()
	{
		label_cur.text = "当前x" + MainInfro.relife_Num;
		if(MainInfro.relife_Num>0)
		{
			Label_ask_relife_obj.SetActive(true);
			Label_ask_buy_relife_obj.SetActive(false);
		}
		else
		{
			Label_ask_relife_obj.SetActive(false);
			Label_ask_buy_relife_obj.SetActive(true);
		}
	}
	
	void btn_yes()
	{
		if(MainInfro.relife_Num>0)
		{
			handle_btn_yes__Numb();
		}
		else
		{
			handle_btn_yes__zero();
		}		
	}
	
	void btn_no()
	{
		if(MainInfro.relife_Num>0)
		{
			handle_btn_no__Numb();
		}
		else
		{
			handle_btn_no__zero();
		}	
	}
	
	void handle_btn_yes__Numb()
	{
		//真正减掉复活数量，执行复活处理
		MainInfro.relife_Num--;
		// PlayerPrefs.Save writes the new count to storage straight away rather than waiting for
		// the app to quit.
		PlayerPrefs.SetInt("relife_Num", MainInfro.relife_Num);
		PlayerPrefs.Save();
		GameOverButton_script.RelifeRV_new();
	}
	
	void handle_btn_yes__zero()
	{
		// Ignores the tap while a purchase is under way, so repeated taps start only one purchase.
		if(IAPTools.isNowBuying)
		{
			return;
		}

		int curID = 8;
		IAPTools.instance.buyItem(curID);
	}
	
	void handle_btn_no__Numb()
	{
		GameOverButton_script.handle_back();
	}
	
	void handle_btn_no__zero()
	{
		GameOverButton_script.handle_back();
	}	
	
	public void handle_Suc_relife()
	{
		// A successful purchase adds three revives but does not revive the player by itself.
		MainInfro.relife_Num+=3;
		PlayerPrefs.SetInt("relife_Num", MainInfro.relife_Num);
		PlayerPrefs.Save();		
	}
}
