/*
 * Pay-panel button: on click it turns its configured What choice into an amount string, then
 * always hides the pay object.
 */
using UnityEngine;

public class PayButton : MonoBehaviour {
	public enum What{
		six,five,ten,
		cancel,
	}
	public What what=What.five;
	public GameObject pay;
	private string wich;
	void OnClick(){
		if(what==What.cancel){
			
		}else{
			if(what==What.five){
				
			}else if(what==What.ten){
				wich="10";
			}else if(what==What.six){
				wich="6";
			}else{
				wich="5";
			}
		}
		pay.SetActive(false);
	}
	void Start(){
	}
}
