/*
 * Button that, when clicked, pauses through the camera's MainUi.
 */
using UnityEngine;

public class PuseGame : MonoBehaviour {
	private MainUi ui;
	void Start () {
		ui=Camera.mainCamera.GetComponent<MainUi>();
	}
	void OnClick(){
		ui.PuseGame();
		Debug.Log("PuseGame!!!!!!!!!!!!!!!!!!!!!!");
	}
}
