using UnityEngine;

/// <summary>
/// In-game button for one of four consumable skills, picked by SkillWhat. Start finds the player
/// object, its Act_Sc and the main camera's MainUi. OnClick checks the stock and conditions for the
/// chosen skill, applies the effect through static MainUi and GameStatic fields, and calls
/// act.SetAction. It then lowers the stock and saves it to PlayerPrefs. If a condition fails, the
/// click does nothing.
/// </summary>
public class SkillButton : MonoBehaviour {
	
	public int SkillWhat; // 1 召唤宠物，2防护罩，3 buff技能，4加血
	public GameObject Dragon;
    GameObject play;
    UISprite mainButton;
    Act_Sc act;
	public GameObject pay;
	MainUi mainui; 
	UILabel La_number;
	
	// Use this for initialization
	void Start () {
        play=GameObject.Find("Acttek");
        act=play.GetComponent<Act_Sc>();
		mainui=Camera.mainCamera.GetComponent<MainUi>();
		La_number=GetComponentInChildren<UILabel>();
	}
	
	void Update () {
	}
	
	void OnClick()
    {
		if(SkillWhat==1)
		{
			// The dragon also cannot be called while the player is in the AC_FLY action.
			if(MainInfro.dargon_number>=1 && MainInfro.GoldNumber>=100 && Player_Sc.Action!=Player_Sc.AC_FLY)
			{
			// Uses both a dragon charge and 100 gold.
			MainInfro.GoldNumber-=100;
			// Spawns the dragon seven units left of the player at the player's height, keeping the
			// prefab's own z and rotation.
			Instantiate(Dragon,new Vector3(play.transform.position.x-7,play.transform.position.y,Dragon.transform.position.z),Dragon.transform.rotation);
			MainUi.DrangonNumber++;
			GameStatic.R_Dragon+=1;
           	 	act.SetAction();
				
			 	MainInfro.dargon_number--;
			 	PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
			}
		}
        else if(SkillWhat==2)
        {
			if(MainUi.isDefan==0 && MainInfro.defen_number>=1){
			// The shield can start only when isDefan is 0, and sets it to 3.
			MainUi.isDefan=3;
           	act.SetAction();
			 MainInfro.defen_number--;
			 PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);			
			}
        }
        else if(SkillWhat==3)
        {
			if(MainInfro.skillban_number>=1){
			// Adds three to MainUi.DartCount per use.
			MainUi.DartCount+=3;
           	act.SetAction();
			 MainInfro.skillban_number--;
			 PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);				
			}
        }
		
         else if(SkillWhat==4)
        {
			// Needs HP below the maximum, at least one in stock and gold of at least hpadd_pay.
			if(MainUi.Hp<MainInfro.HPMAX && MainInfro.hpadd_number>=1 && MainInfro.GoldNumber>=MainInfro.hpadd_pay)		{
			// Heals 2, clamped to HPMAX: Hp 9 with a max of 10 ends at 10.
			MainUi.Hp+=2;
				if(MainUi.Hp>MainInfro.HPMAX)
					MainUi.Hp=(int)MainInfro.HPMAX;
           	act.SetAction();
			 MainInfro.hpadd_number--;
			 PlayerPrefs.SetInt(MainValue.PREHPADD,MainInfro.hpadd_number);				
			}
        }
    }
	
	/// <summary>
	/// Pauses the game if it is not already paused, then shows the pay panel.
	/// </summary>
	void paygame(){
		if(!MainUi.isPuse)
			mainui.PuseGame();
		pay.SetActive(true);
	}
}
