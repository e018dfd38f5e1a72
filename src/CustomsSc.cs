/*
 * Start button for either level mode or endless mode. A click sets MainInfro.GameModel, moves
 * MainInfro.Sence on through NextSence and resets difficulty to 1. It then shows the preload bar
 * and hides this button.
 */
using UnityEngine;

public class CustomsSc : MonoBehaviour {
    int whatButton;//点击的到结局面种关卡
    AsyncOperation async=null;
	public enum Style
	{
		Custom,//关卡模式
		Shengcun//无尽模式
	}
	public Style style;
		
	public GameObject Preload;//预加载读取条
	// Use this for initialization
	void Start () {

	}
	
	void OnClick()
	{
		if(style==Style.Custom)
		{
			MainInfro.GameModel=MainValue.MODE_RENWU;
		}
		else if(style==Style.Shengcun)
		{		
			MainInfro.GameModel=MainValue.MODE_SHENGCUN;
		}

        whatButton=MainInfro.NextSence();
        MainInfro.Sence=whatButton;
		
		MainUi.HardLv=1;
		
		Preload.SetActive(true);
		gameObject.SetActive(false);
	}
}
