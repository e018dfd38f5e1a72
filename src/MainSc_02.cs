using UnityEngine;

/// <summary>
/// The game camera's run counter, beside MainUi: every 10 units the camera moves is one ground
/// piece in MainUi.CoundAdd.
/// </summary>
public class MainSc_02 : MonoBehaviour {
	private float oldX;
	private bool isNextSence=false;

	void Start () {
		if(MainInfro.GameModel==MainValue.MODE_RENWU){
			MainUi.MaxCount=20+MainInfro.Custom;
		}
		oldX=transform.position.x;
		MainUi.isGameStar=true;
	}

	void Update () {
		while(transform.position.x-oldX>=10){
			oldX+=10;
			MainUi.CoundAdd+=1;
		}
	}

	public bool IsNextSence(){
		return isNextSence;
	}

	/// <summary>
	/// Starts a boss change; a few seconds later enemies and gaps come again.
	/// </summary>
	public void SetNextSence(){
		isNextSence=true;
		Invoke("EndNextSence",3f);
	}

	void EndNextSence(){
		isNextSence=false;
		MainUi.isNoEnmy=false;
		MainUi.isNoFall=false;
	}

	public void LevelUp(int lv){
		MainInfro.Custom=lv;
		MainUi.SpeedLv=lv;
	}
}
