/*
 * Hides the menu and shows the big map on keypad Enter or on click; only the click also sets
 * MainInfro.BackSence to 1, which UImenu checks at startup.
 */
using UnityEngine;

public class BeginButton : MonoBehaviour {

	//下一步
	public GameObject bigmap;
	public GameObject menu;
	// Use this for initialization
	void Start () {
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				bigmap.SetActive(true);
                menu.SetActive(false);
			}
	}
	
	void OnClick()
    {
        bigmap.SetActive(true);
        menu.SetActive(false);
    	MainInfro.BackSence=1;
    }
}
