using UnityEngine;

/// <summary>
/// A floating label: it rises by speed each frame and goes after a second.
/// </summary>
public class NewLabelAnimo : MonoBehaviour {
	public UILabel label;
	public UISprite icon;
	private float speed;

	public void Init(string text,float scal,float Speed,Vector3 postion){
		label.text=text;
		speed=Speed;
		transform.position=postion;
		transform.localScale=new Vector3(scal,scal,scal);
		Destroy(gameObject,1f);
	}

	public void Init(string text,string spriteName,float scal,float Speed,Vector3 postion){
		icon.spriteName=spriteName;
		Init(text,scal,Speed,postion);
	}

	void Update () {
		transform.Translate(0,speed,0);
	}
}
