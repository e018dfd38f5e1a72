/*
 * Offer for purchase item 10 tied to leaving the game. btn_receive starts the purchase unless one
 * is running, and success restores Mainpanel and hides the popup. btn_cancel restores it, calls
 * ExitWithUI, then either quits or calls ExitWithUI again depending on IAPTools.isQuDaoBao.
 */
using UnityEngine;

public class gift_To_Level_ctrl : MonoBehaviour
{	
		public static gift_To_Level_ctrl instance;


		public GameObject Mainpanel;

		void Start ()
		{
				instance = this;
		}
	
		void Update ()
		{

		}
	
		public void btn_cancel ()
		{
				Mainpanel.transform.localPosition = new Vector3 (0, 0, 0);
				this.gameObject.SetActive (false);
				CmBillingAndroid.Instance.ExitWithUI ();	

				if (IAPTools.isQuDaoBao) {
						Application.Quit ();
				} else {
						CmBillingAndroid.Instance.ExitWithUI ();
				}
				
		}

		void btn_receive ()
		{

				if (IAPTools.isNowBuying) {
						return;
				}
				IAPTools.instance.buyItem (10);
		}

		public void handle_Suc_btn_receive ()
		{
				Mainpanel.transform.localPosition = new Vector3 (0, 0, 0);
				this.gameObject.SetActive (false);				
		}

		void data_handle ()
		{

		}
}
