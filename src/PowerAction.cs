using UnityEngine;

public class PowerAction : MonoBehaviour {
	public float TimeLimit;
	private int isScale=0;
	private int count=0;
	private Vector3 mScale;
	float timecount=0;
	public UISprite sprite;
	private Transform mtransform;
	// Use this for initialization
	void Start () {
		mtransform=transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(MainUi.isCom){
			// The fill runs from 0 to 0.614. For example, comtime 5 gives (10-5)/10*0.614 = 0.307.
			sprite.fillAmount=(10f-MainUi.comtime)/10*0.614f;
		}else if(MainUi.MP<=MainInfro.MPMAX){
			// When MP is above MPMAX, the bar keeps its last fill.
			sprite.fillAmount=MainUi.MP/MainInfro.MPMAX*0.614f;
		}
	}
}
