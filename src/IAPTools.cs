/*
 * Runs in-app purchases through one billing channel, chosen by the static quDaoID. A single
 * persistent instance sets up the channel once. A buyItem call then records the item order, stamps
 * a start time and hands a paycode to a billing SDK, naming "IAPObj" and "OnBillingResult" as the
 * callback target. A reply, or a 25-second timeout in Update, leads to doBuySuccessful, which
 * grants the reward for that order and broadcasts "ReceivePay", or to doBuyFailed, which shows a
 * failure panel. The static flags isNowBuying and isReceiveCallBack tie these steps together so
 * that only one purchase is in flight at a time.
 */
using UnityEngine;
using System;

public class IAPTools : MonoBehaviour
{
	//Please fill the app ID and key, the number of paycode and the item name in the corresponding order on your billing platform!
	//If you haven't applied for any channel, simply leave it no change. This will not affect the releasing of your app.
	public String appMMID = "YOUR_MM_APP_ID"; 
	public String appMMKey = "YOUR_MM_APP_KEY";  //You should extends the value of PayCode to be the same with the number of your configured paycodes.
	/// <summary>
	/// Indexed by iapOrder in the byte overload of buyItem for QD_MM and QD_DADOU, so its length
	/// must cover every order passed there.
	/// </summary>
	public String[] MM_PayCode = new string[13];

	/// <summary>
	/// Set by the first instance's Start; any later copy sees it set and destroys itself.
	/// </summary>
	public static bool is_create_once = false;
	public static IAPTools instance;  
	
	/// <summary>
	/// When true, Start sets up the channel at once; otherwise the first buyItem call does it.
	/// </summary>
	public static bool isNoIAPVersion = true;

	/// <summary>
	/// Picks the branch in initSellChannel and in both buyItem overloads; a value matching no QD_
	/// constant falls to default.
	/// </summary>
	public static byte quDaoID = QD_MM;
	/// <summary>
	/// Written by buyItem and read later by LT_item and doBuySuccessful, so it decides which reward
	/// the eventual callback grants.
	/// </summary>
	public static int nowBuyItemOrder = 0;
	
	public static bool isNowBuying = false;
	
	public static bool isInitSellChannel = false;

	/// <summary>
	/// Cleared when a purchase starts and set by either callback or by the timeout, so Update fires
	/// the timeout at most once per purchase.
	/// </summary>
	public static bool isReceiveCallBack = false;
	public static bool isBuySuccessful = false;

	//channel id
	public const byte QD_MM = 0;
	public const byte QD_HUAWEI = 1;
	public const byte QD_BAIDU = 2;
	public const byte QD_QIHU360 = 3;
	public const byte QD_TEST = 4;
	public const byte QD_UNICOM = 5;
	public const byte QD_DADOU = 6;
	

	
	//blanket paycode
	public const byte MM_COIN1 = 0;
	public const byte MM_COIN2 = 1;
	
	//huawei paycode list
	public const byte HUAWEI_COIN1 = 0;
	public const byte HUAWEI_COIN2 = 1;
	
	//huawei item name list
	public string[] HUAWEI_PayCode;
	
	private float startBuyTime = 0;
	
	private float initTime = 0;
	private float lastCheckGCTime = 0;
	
	/// <summary>
	/// When true, CheckGameBackgroundMusic turns sound on without asking CmBillingAndroid.
	/// </summary>
	public static bool isQuDaoBao = false;
	
	/// <summary>
	/// Both are filled by LT_item from nowBuyItemOrder; QD_MM bills with LT_ITEM and QD_DADOU with
	/// LT_MMITEM.
	/// </summary>
	private string LT_ITEM;
	private string LT_MMITEM;
	
	public GameObject broadcast_obj;  
	public static bool isCanPlaySound;
	
	// Use this for initialization
	void Start ()
	{
		
		// Singleton guard, since a scene reload would otherwise spawn a second billing object.
		if(is_create_once) {
			Destroy (gameObject);
			return;
		}else{
			is_create_once = true;
		}	
		
		instance = this;
		// Kept across scene loads so the instance still exists when a billing reply arrives.
		DontDestroyOnLoad(gameObject);
		if(isNoIAPVersion){		
			initSellChannel();
			
			print("LT_____log 1");
		}
		initTime = Time.time;
	}

	void Update(){	
		// Timeout example: a purchase started at Time.time 10 with no reply by 35 is treated as a
		// failure.
		if(isNowBuying && !isReceiveCallBack && Time.time - startBuyTime >= 25){
			isReceiveCallBack = true;
			isBuySuccessful = false;
			isNowBuying = false;
			
			doBuyFailed();
			
		}
	}
	
	public void assign_broadcast_obj(){
		
		// Looked up again before each use because the tagged camera may belong to a newly loaded
		// scene; with no match this is null.
		broadcast_obj = GameObject.FindGameObjectWithTag("total_Camera");
		
	}
	
	//正式上线
	public void doBuySuccessful(){
		assign_broadcast_obj();
		// nowBuyItemOrder selects both the in-game handler and the "ReceivePay" code that is
		// broadcast under the camera.
		switch(nowBuyItemOrder){
		case 0:
			mainpanel.instance.handle_Suc__cry20();
			broadcast_obj.BroadcastMessage("ReceivePay","001");
			break;
		case 1:
			mainpanel.instance.handle_Suc__cry50();
			broadcast_obj.BroadcastMessage("ReceivePay","002");
			break;
		case 2:
			// The static type flag selects which of the two controllers applies the reward.
			if(HeartAddSc.HeartAddSc_type == 1)
			{
				HeartAddSc.instance.handle_Suc__full_Recover();
			}else{
				mainpanel.instance.handle_Suc__full_Recover_02();
			}
			broadcast_obj.BroadcastMessage("ReceivePay","003");

		 	break;	                                             	
	     case 3:
			if(HeartAddSc.HeartAddSc_type == 1)
			{
				HeartAddSc.instance.handle_Suc__infiniteLife();
			}else{
				mainpanel.instance.handle_Suc__infiniteLife_02();
			}
			broadcast_obj.BroadcastMessage("ReceivePay","003");

		 	break;
			
		case 4:
			broadcast_obj.BroadcastMessage("ReceivePay","acher");
			break;
			
		case 5:
			broadcast_obj.BroadcastMessage("ReceivePay","magic");
			break;
			
		case 6:
			broadcast_obj.BroadcastMessage("ReceivePay","lvup");
			break;
			
		case 7:
			broadcast_obj.BroadcastMessage("ReceivePay","014");
			gift_To_Lock.instance.handle_Suc_btn_receive();
			gift_To_Lock.instance.btn_cancel();
			break;
			
		case 8:
			total_relift_ctrl.instance.handle_Suc_relife();
			break;
			
		case 9:
			if(fight_gift_ctrl.fight_gift_type == 1){
				fight_gift_ctrl.instance.handle_fight_gift();
				fight_gift_ctrl.instance.handle_Suc_btn_receive();
			}else{
				fight_gift_ctrl_02.instance.handle_fight_gift();
				fight_gift_ctrl_02.instance.handle_Suc_btn_receive();
			}
			break;
			
		case 10:
			mainpanel.instance.handle_gift_Level();
			gift_To_Level_ctrl.instance.handle_Suc_btn_receive();
			break;
			
		case 11:
			if(shuijing_ctrl.shuijing_ctrl_type == 1){
				mainpanel.instance.handle_Suc__shuijingTotal();
				shuijing_ctrl.instance.handle_Suc_btn_receive();				
			}else{
				GameItemBuy.instance.handle_Suc__shuijingTotal();
				shuijing_ctrl_02.instance.handle_Suc_btn_receive();			
			}
			break;

		case 12:
			broadcast_obj.BroadcastMessage("ReceivePay","lvupm");
			break;

		case 13:
			broadcast_obj.BroadcastMessage("ReceivePay","lvupa");
			break;
		
		}
		
		// First-purchase bonus: isFirst 0 broadcasts "first" once, and the flag is saved to
		// PlayerPrefs so later sessions skip it.
		if(MainInfro.isFirst == 0){
			broadcast_obj.BroadcastMessage("ReceivePay","first");
			MainInfro.isFirst = 1;
			PlayerPrefs.SetInt(MainValue.ISFIRST, 1);

		}
	}
	
	public void doBuyFailed(){
		assign_broadcast_obj();
		// Loads the failure prefab from Resources and parents it under the camera; the panel
		// removes itself after three seconds.
		GameObject panel=(GameObject)Instantiate(Resources.Load("UI/Panel_jifei_not_succeed"));
		panel.transform.parent=broadcast_obj.transform;
	}
	
	public void initSellChannel(){	
		print("LT_____log 1111");
		// Makes setup idempotent, since both Start and every buyItem call come through here.
		if(isInitSellChannel){
			return;
		}
		isInitSellChannel = true;
		
		switch(quDaoID) {
		case QD_MM:
			print("init mm channel one");
			// Only the QD_MM path initialises CmBillingAndroid, which CheckGameBackgroundMusic
			// then queries.
			CmBillingAndroid.Instance.InitializeApp();
			CheckGameBackgroundMusic();
			break;
			
		case QD_HUAWEI:
			print("init huawei channel");
			break;
			
		case QD_BAIDU:
			break;
			
		case QD_QIHU360:
			break;
			
		case QD_TEST:
			break;
			
		case QD_UNICOM:
			break;
			
		case QD_DADOU:
			print("LT_____log 1112");
			BuyTools.Instance.initMMIAP(appMMID.Trim(), appMMKey.Trim());
			print("LT_____log 1113");
			break;
			
			
		default:
			print("init mm channel two");
			BuyTools.Instance.initMMIAP(appMMID.Trim(), appMMKey.Trim());
			break;
		}
	}
	
	//recive the pay message of old pay method
	public void OnBillingResult_old(string message){
		
		// Comma-separated reply whose first field "1" means success, so "1,..." is a success and
		// "0,..." is a failure.
		string[] messageArray = message.Split(',');
		isNowBuying = false;
		isReceiveCallBack = true;
		
		print("message " + message);
		
		if(messageArray[0].Equals("1")) {
			
			print("buy " + nowBuyItemOrder + " successful");
			
			isBuySuccessful = true;
			doBuySuccessful();
		}else{			
			print("buy " + nowBuyItemOrder + " failed");
			
			isBuySuccessful = false;			
			doBuyFailed();
		}
	}
	
	//recive pay mesage from new pay method
	private void OnBillingResult(string result){

		isNowBuying = false;
		isReceiveCallBack = true;
		
		Debug.Log("BillingResult=" + result);	
		
		// Pipe-separated reply needing at least two fields; the second field decides the outcome,
		// so "x|1|y" is a success.
		string[] aa = result.Split('|');
		
		if("1" == aa[1])
		{								
			print("buy " + nowBuyItemOrder + " successful");
			
			isBuySuccessful = true;
			doBuySuccessful();
		}
		else
		{									
			print("buy " + nowBuyItemOrder + " failed");
			
			isBuySuccessful = false;			
			doBuyFailed();
		}
	}
	
	public void buyItem(int iapOrder){
		// Setup is done lazily here, and a call made while a purchase is in flight returns without
		// billing.
		initSellChannel();
		
		print("LT_____log 101");
		if(isNowBuying){
			return;
		}
		isNowBuying = true;
		nowBuyItemOrder = iapOrder;
		isReceiveCallBack = false;
		// Update measures the 25-second timeout from this stamp.
		startBuyTime = Time.time;
		
		print("LT_____log 103");
		switch(quDaoID) {
		case QD_MM:
			print("LT_____log 100");
			LT_item();
			print(LT_ITEM);
			
			CmBillingAndroid.Instance.DoBilling(true,true, LT_ITEM, string.Empty, "IAPObj", "OnBillingResult");
			
			break;
			
		case QD_HUAWEI:
			BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(),1, "IAPObj", "OnBillingResult");
			break;
			
		// These channels leave isNowBuying true without billing, so 25 seconds later Update
		// reports the purchase as failed.
		case QD_BAIDU:
			break;
			
		case QD_QIHU360:
			break;
			
		case QD_TEST:
			break;
			
		case QD_UNICOM:
			break;
			
		case QD_DADOU:
			
			print("LT_____log 10001");
			
			LT_item();
			
			print(LT_MMITEM);
			
			BuyTools.Instance.DoMMBilling(LT_MMITEM,1, "IAPObj", "OnBillingResult");
			
			print("LT_____log 1000");
			break;
			
		default:
			// Clears the flag so that an unknown channel does not block later purchases or trigger
			// the timeout.
			isNowBuying = false;
			break;
		}
	}
	
	/// <summary>
	/// Maps order n to the three-digit code n+1 (for example, 4 gives "005") plus a matching
	/// paycode; any other order leaves the previous values in place.
	/// </summary>
	public string LT_item(){
		switch(nowBuyItemOrder)
		{
			
		case 0:
			LT_ITEM = "001";
			LT_MMITEM = "YOUR_MM_PAYCODE_01";
			break;     
			
		case 1:
			LT_ITEM = "002";
			LT_MMITEM = "YOUR_MM_PAYCODE_02";
			break;
			
		case 2:
			LT_ITEM = "003";
			LT_MMITEM = "YOUR_MM_PAYCODE_03";
			break;
			
			
		case 3:
			LT_ITEM = "004";
			LT_MMITEM = "YOUR_MM_PAYCODE_04";
			break;
			
			
		case 4:
			LT_ITEM = "005";
			LT_MMITEM = "YOUR_MM_PAYCODE_05";
			break;
			
			
		case 5:
			LT_ITEM = "006";
			LT_MMITEM = "YOUR_MM_PAYCODE_06";
			break;
			
			
		case 6:
			LT_ITEM = "007";
			LT_MMITEM = "YOUR_MM_PAYCODE_07";
			break;
			
			
		case 7:
			LT_ITEM = "008";
			LT_MMITEM = "YOUR_MM_PAYCODE_08";
			break;
			
			
		case 8:
			LT_ITEM = "009";
			LT_MMITEM = "YOUR_MM_PAYCODE_09";
			break;
			
			
		case 9:
			LT_ITEM = "010";
			LT_MMITEM = "YOUR_MM_PAYCODE_10";
			break;
			
			
		case 10:
			LT_ITEM = "011";
			LT_MMITEM = "YOUR_MM_PAYCODE_11";
			break;
			
			
		case 11:
			LT_ITEM = "012";
			LT_MMITEM = "YOUR_MM_PAYCODE_12";
			break;
			
			
		case 12:
			LT_ITEM = "013";
			LT_MMITEM = "YOUR_MM_PAYCODE_13";
			break;
			
			
		case 13:
			LT_ITEM = "014";
			LT_MMITEM = "YOUR_MM_PAYCODE_14";
			break;
			
		}
		return LT_ITEM;
	}
	
	/// <summary>
	/// Quantity variant: it takes paycodes from the arrays rather than LT_item and passes itemNum
	/// on to the SDK.
	/// </summary>
	public void buyItem(byte iapOrder, int itemNum){
		initSellChannel();
		
		if(isNowBuying){
			return;
		}
		isNowBuying = true;
		nowBuyItemOrder = iapOrder;
		isReceiveCallBack = false;
		startBuyTime = Time.time;
		
		switch(quDaoID) {
		         case QD_MM:
					BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(),itemNum, "IAPObj", "OnBillingResult");
			        break;
		
		         case QD_HUAWEI:
			        BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(),itemNum, "IAPObj", "OnBillingResult");
			        break;
		
		         case QD_BAIDU:
			         break;
			
		         case QD_QIHU360:
			         break;
			
		         case QD_TEST:
			         break;
			
		         case QD_UNICOM:
			         break;
		         case QD_DADOU:
					BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(),itemNum, "IAPObj", "OnBillingResult");
			        break;

		         default:
			        isNowBuying = false;
			        break;
		}
	}
	
	/// <summary>
	/// Sets isCanPlaySound from the isQuDaoBao override or, failing that, from the CmBillingAndroid
	/// music setting.
	/// </summary>
	public static void CheckGameBackgroundMusic(){
		print("LT_____log 2");
		if(isQuDaoBao){
			isCanPlaySound = true;
			
			print("LT_____log 5");
		}else{
			
			if(CmBillingAndroid.Instance.IsMusicEnabled()){
				Debug.Log("IsMusicEnabled=true");
				isCanPlaySound = true;
				print("LT_____log 3");
			}else{
				Debug.Log("IsMusicEnabled=false");
				isCanPlaySound = false;
				print("LT_____log 4");
			}
		}
	}
}
