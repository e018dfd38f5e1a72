using UnityEngine;

/// <summary>
/// On click, shows the pay panel if hidden; it never hides it.
/// </summary>
public class TopUpButton : MonoBehaviour {
	
	public GameObject pay;//显示商店
	void OnClick()
	{
		if(!pay.activeSelf)
		{
			pay.SetActive(true);		
		}
	}
}
