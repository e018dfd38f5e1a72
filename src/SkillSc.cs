using UnityEngine;

/// <summary>
/// Status panel that shows attack, defence, max HP, max MP and the two currencies from MainInfro
/// every physics step. Once isStart is set, it also slides itself down each frame.
/// </summary>
public class SkillSc : MonoBehaviour {
	public UILabel atk;
	public UILabel def;
	public UILabel hp;
	public UILabel mg;
	public UILabel gb;
	public UILabel yb;	
	public bool isStart=false;//首次触发
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	if(isStart)
		{
			if(transform.position.y>0.025f)
			{
				// Moves 0.05 per frame while above 0.025, so it stops at the first y at or below
				// 0.025; a y below -0.1 snaps to the origin at z -1.
				transform.Translate(0f,-0.05f,0f);
			}
			else if(transform.position.y<-0.1f)
			{
				transform.position=new Vector3(0f,0f,-1f);
			}
		}
	}
	
	void FixedUpdate () {
		// Shown attack is three per attack level plus one: level 2 shows 7.
		atk.text=""+(MainInfro.AtkLv*3+1);
		def.text=""+(MainInfro.DefLv+1);
		hp.text=""+MainInfro.HPMAX;
		mg.text=""+MainInfro.MPMAX;
		gb.text=""+MainInfro.GoldNumber;
		yb.text=""+MainInfro.YBNumber;
	}
}
