/*
 * Popup that offers purchase item 9 during play and applies its reward. btn_receive starts the
 * purchase through IAPTools unless one is already running. handle_Suc_btn_receive and btn_close
 * both move GameUiPanel to a fixed position, hide the popup, clear MainUi.isPuse and restore
 * Time.timeScale to 1. handle_fight_gift grants the reward and saves it.
 */
using UnityEngine;

public class fight_gift_ctrl : MonoBehaviour
{
		/// <summary>
		/// Set only in Start, so it stays null until this component has started.
		/// </summary>
		public static fight_gift_ctrl instance;


		/// <summary>
		/// Set to 1 here and to 2 by fight_gift_ctrl_02 just before buying item 9, recording which
		/// popup started the purchase.
		/// </summary>
		public static int fight_gift_type = 1;//1 副本进入；2  闯关进入；


		public GameObject GameUiPanel;

		void Start ()
		{
				instance = this;
		}
	
		void Update ()
		{
	
		}
	
		void btn_close ()
		{
				GameUiPanel.transform.localPosition = new Vector3 (1172f, -220f, 0);
				this.gameObject.SetActive (false);
				MainUi.isPuse = false;
				Time.timeScale = 1;
		}

		void btn_receive ()
		{

				if (IAPTools.isNowBuying) {
						return;
				}
                fight_gift_type = 1;
				IAPTools.instance.buyItem (9);
		}

		public void handle_Suc_btn_receive ()
		{
		
				GameUiPanel.transform.localPosition = new Vector3 (1172f, -220f, 0);
				this.gameObject.SetActive (false);
				MainUi.isPuse = false;
				Time.timeScale = 1;
		}

		//直接处理数据  不加微购判断
		public void handle_fight_gift ()
		{
				//1----8排名  技能数量
				MainInfro.defen_number += 2;
				PlayerPrefs.SetInt (MainValue.PREDEFEN, MainInfro.defen_number);
				//2----9排名  技能数量
				MainInfro.skillban_number += 2;
				PlayerPrefs.SetInt (MainValue.PRESKILLBAN, MainInfro.skillban_number);
				//3----10排名  技能数量
				MainInfro.dargon_number += 2;
				PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);
				//4----11排名  技能数量
				MainInfro.hpadd_number += 2;
				PlayerPrefs.SetInt (MainValue.PREHPADD, MainInfro.hpadd_number);
				//体力值加2
				MainInfro.Heart_Number += 2;
				// Any total above five, including one that was already above five, becomes five.
				if (MainInfro.Heart_Number > 5) {
						MainInfro.Heart_Number = 5;						
				}				
				PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
				PlayerPrefs.Save ();				
		}
}
