/*
 * Turns purchase result strings into game effects. Each recognised code may change shared
 * MainInfro values (crystals, hearts) and save them to PlayerPrefs. It then uses BroadcastMessage
 * to send a short tag to this object and its children, so listeners such as character-select
 * panels can react. PayGame also grants a one-time "first" tag after the first call. PayGame2
 * handles a smaller set of plain tags.
 */
using UnityEngine;

public class PayMsg : MonoBehaviour {
	/// <summary>
	/// Only "4" changes state, adding 50 crystals and saving them. The other recognised tags are
	/// rebroadcast as they are, and an unknown tag does nothing. Unlike PayGame, this never
	/// triggers the "first" message.
	/// </summary>
	private void PayGame2(string money){
		if(money.Equals("4")){
			// The new total is saved before broadcasting, so receivers that read MainInfro or
			// PRECRY already see it.
			MainInfro.CryNumber+=50;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "4");
		}else if(money.Equals("magic")){
			gameObject.BroadcastMessage("ReceivePay", "magic");
		}else if(money.Equals("lvup")){
			gameObject.BroadcastMessage("ReceivePay", "lvup");
		}else if(money.Equals("lvupm")){
			gameObject.BroadcastMessage("ReceivePay", "lvupm");
		}else if(money.Equals("lvupa")){
			gameObject.BroadcastMessage("ReceivePay", "lvupa");
		}
	}
	/// <summary>
	/// Checks the result against a fixed list of codes; the first match applies its effect and
	/// broadcasts its tag. For example, with CryNumber at 100, code 01 saves 120 and broadcasts
	/// "001". A result that matches no code changes nothing here but still reaches the
	/// first-purchase check below.
	/// </summary>
	private void PayGame(string result){
		string re_str=result;
		if(re_str.Equals("PAYCODE_PLACEHOLDER_01")){
			MainInfro.CryNumber+=20;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "001");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_02")){
			MainInfro.CryNumber+=50;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "002");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_03")){
			// This sets hearts to 5 rather than adding to them. PRECRY is rewritten with its
			// unchanged value.
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "003");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_08")){
			gameObject.BroadcastMessage("ReceivePay", "magic");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_10")){
			gameObject.BroadcastMessage("ReceivePay", "lvup");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_13")){
			// This code sends RelifeRV instead of ReceivePay, so only RelifeRV handlers see it.
			gameObject.BroadcastMessage("RelifeRV", "009");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_15")){
			gameObject.BroadcastMessage("ReceivePay", "lvupm");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_016")){
			gameObject.BroadcastMessage("ReceivePay", "lvupa");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_04")){
			// This grants infinite hearts and refills to 5. It broadcasts "003", the same tag as
			// the plain refill, so receivers cannot tell the two apart.
			MainInfro.is_Heart_infinite=1;
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.HEART_INFINITE, 1);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "003");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_05")){
			gameObject.BroadcastMessage("ReceivePay", "005");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_07")){
			gameObject.BroadcastMessage("ReceivePay", "acher");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_06")){
			gameObject.BroadcastMessage("ReceivePay", "006");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_12")){
			gameObject.BroadcastMessage("ReceivePay", "012");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_11")){
			gameObject.BroadcastMessage("ReceivePay", "011");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_14")){
			gameObject.BroadcastMessage("ReceivePay", "014");
		}
		// Runs after every call, matched or not. The first call broadcasts "first", and ISFIRST is
		// saved as 1 so the bonus does not repeat after a restart.
		if(MainInfro.isFirst==0){
			gameObject.BroadcastMessage("ReceivePay","first");
			MainInfro.isFirst=1;
			PlayerPrefs.SetInt(MainValue.ISFIRST,1);
		}
	}
	/// <summary>
	/// Same branches as PayGame, minus the two that broadcast "lvupm" and "lvupa".
	/// </summary>
	private void PayGame_old(string result){
		string re_str=result;
		if(re_str.Equals("PAYCODE_PLACEHOLDER_01")){
			MainInfro.CryNumber+=20;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "001");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_02")){
			MainInfro.CryNumber+=50;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "002");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_03")){
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "003");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_08")){
			gameObject.BroadcastMessage("ReceivePay", "magic");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_10")){
			gameObject.BroadcastMessage("ReceivePay", "lvup");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_13")){
			gameObject.BroadcastMessage("RelifeRV", "009");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_04")){
			MainInfro.is_Heart_infinite=1;
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.HEART_INFINITE, 1);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			gameObject.BroadcastMessage("ReceivePay", "003");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_05")){
			gameObject.BroadcastMessage("ReceivePay", "005");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_07")){
			gameObject.BroadcastMessage("ReceivePay", "acher");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_06")){
			gameObject.BroadcastMessage("ReceivePay", "006");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_12")){
			gameObject.BroadcastMessage("ReceivePay", "012");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_11")){
			gameObject.BroadcastMessage("ReceivePay", "011");
		}else if(re_str.Equals("PAYCODE_PLACEHOLDER_14")){
			gameObject.BroadcastMessage("ReceivePay", "014");
		}
		if(MainInfro.isFirst==0){
			gameObject.BroadcastMessage("ReceivePay","first");
			MainInfro.isFirst=1;
			PlayerPrefs.SetInt(MainValue.ISFIRST,1);
		}
	}
}
