using UnityEngine;

public class UImenu : MonoBehaviour {
	//下一步
	public GameObject bigmap;
	public GameObject menu;
	// Use this for initialization
	void Start () {
		// Set by BeginButton, so returning to the menu scene skips the start screen.
		if(MainInfro.BackSence==1)
		{
			menu.SetActive(false);
            bigmap.SetActive(true);
		}
		
	}
}
