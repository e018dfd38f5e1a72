using UnityEngine;

/// <summary>
/// The hero's cast effect, shown for half a second.
/// </summary>
public class Act_Sc : MonoBehaviour {
	public GameObject effect;

	public void SetAction(){
		effect.SetActive(true);
		Invoke("HideAction",0.5f);
	}

	void HideAction(){
		effect.SetActive(false);
	}
}
