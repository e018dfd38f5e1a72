/*
 * On click, hides ob1 if it is currently active.
 */
using UnityEngine;

public class ContrButton : MonoBehaviour {
	public GameObject ob1;
	
	void OnClick()
	{
		if(ob1.activeSelf)
		{
			ob1.SetActive(false);
		}
	}
}
