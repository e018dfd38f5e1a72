/*
 * Same item 9 offer as fight_gift_ctrl, shown before entering a level from a CustomUi. Closing and
 * a successful purchase both hide the popup and call the CustomUi to continue into the game, so
 * assign_CustomUi must be called before either one. handle_fight_gift grants the same reward: four
 * counters +2 and hearts +2, capped at five.
 */
using UnityEngine;

public class fight_gift_ctrl_02 : MonoBehaviour
{
		public static fight_gift_ctrl_02 instance;

		CustomUi ui;
	
		void Start ()
		{
				instance = this;
		}
	
		void Update ()
		{

		}
	
		public void assign_CustomUi (CustomUi cui)
		{
				ui = cui;
		}

		void btn_close ()
		{				
				this.gameObject.SetActive (false);
				ui.handle_Suc_into_Game__first ();
		}
	
		void btn_receive ()
		{

				if (IAPTools.isNowBuying) {
						return;
				}
				// Marks this popup as the purchase source in the shared flag.
				fight_gift_ctrl.fight_gift_type = 2;
				IAPTools.instance.buyItem (9);
		}

		public void handle_Suc_btn_receive ()
		{
				this.gameObject.SetActive (false);
				ui.handle_Suc_into_Game__first ();
		}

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
				if (MainInfro.Heart_Number > 5) {
						MainInfro.Heart_Number = 5;						
				}				
				PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
				PlayerPrefs.Save ();		
		}
}
