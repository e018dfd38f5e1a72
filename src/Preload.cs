using UnityEngine;
using System.Collections;

public class Preload : MonoBehaviour {

	private AsyncOperation async;
	public UISprite Progress;
	private float jin;
	// Use this for initialization
	void Start () {
		if(MainButton.isPanelSee){
			MainButton.isPanelSee=false;
		}
		StartCoroutine(loadScene());
	}
	IEnumerator loadScene(){
		// StartCoroutine runs this synchronously up to the yield, so async is set before the first
		// Update.
		async=Application.LoadLevelAsync(1);
		yield return async;
	}
	// Update is called once per frame
	void Update () {
		// With progress at 0.9 the bar shows 0.99.
		Progress.fillAmount=async.progress*1.1f;
	}
}
