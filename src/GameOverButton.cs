using UnityEngine;

/// <summary>
/// The GameOver panel's buttons: revive, and back to the menu.
/// </summary>
public class GameOverButton : MonoBehaviour {
	public CompletSc complet;

	public void RelifeRV_new(){
		MainUi.Hp=(int)MainInfro.HPMAX;
		MainUi.isGameOver=false;
		complet.relife.SetActive(false);
		gameObject.SetActive(false);
		complet.result=0;
	}

	public void handle_back(){
		complet.Record();
		MainUi.intence.BackMenu();
	}
}
