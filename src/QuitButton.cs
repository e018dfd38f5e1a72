using UnityEngine;

public class QuitButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is also the Android back key, so pressing back quits the app.
		if(Input.GetKeyDown(KeyCode.Escape))
            {
				Application.Quit();
	        }	
	}

	void OnClick()
    {
        Application.Quit();
    }
}
