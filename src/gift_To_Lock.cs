/*
 * Offer for purchase item 7, linked to a CustomUi that must first be set with assign_lkcustomUi.
 * Cancelling calls its lock_but and hides the popup. A successful purchase calls its ltFlashItem
 * and leaves the popup shown.
 */
using UnityEngine;

public class gift_To_Lock : MonoBehaviour
{
		public static gift_To_Lock instance;

		private CustomUi ui;

		public GameObject Mainpanel;
		
		void Start ()
		{
				instance = this;
		}
	
		void Update ()
		{
		
		}

		public void assign_lkcustomUi (CustomUi cui)
		{
				ui = cui;
		}
	
		public void btn_cancel ()
		{
                ui.lock_but();
                this.gameObject.SetActive(false);
								
								
		}

		void btn_receive ()
		{
				
				if (IAPTools.isNowBuying) {
						return;
				}
				IAPTools.instance.buyItem (7);
		}

		public void handle_Suc_btn_receive ()
		{
				print ("LT_____log 123456780000");
				ui.ltFlashItem ();				
		}

		public void handle_lock_gift ()
		{
			
		}

		void data_handle ()
		{
				
		}
}
