/*
 * One level button in a level-select grid. SetInfo stores the level's theme, global number, stars
 * and lock state, and redraws the label, three stars and background. A click either opens the
 * level through the CustomUi given by SetUi or, when locked, asks it to unlock all. SetUi must run
 * before any click, because ui is otherwise null.
 */
using UnityEngine;

public class CusomBu : MonoBehaviour {
	
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	public UISprite butback;
	
	public UILabel label;
	CustomUi ui;
	GameObject BigMap;
	
	int Them;
	int Num;
	int Star;
	bool UnLock=false;
	
	public CusomBu()
	{
		
	}
	// Use this for initialization
	void Start () {
	// BigMap is looked up here but is never used.
	BigMap=GameObject.Find("BigMap");
	}
	
	void OnClick()
    {	
    if(UnLock)
		{
			ui.ClickCum(Them,Num);
		}
		else
		{
			ui.UnlockAll();
		}
    }
	
	void OnClick_old(){
    if(UnLock)
		{
			ui.ClickCum(Them,Num);
		}
		else
		{
			ui.UnlockAll();
		}
		}
	
	public void SetUi(CustomUi cui){
		ui=cui;
	}

	public void SetInfo(int them,int num,int star,bool unlock)
	{
		Them=them;
		// Turns the per-theme number into a global one at ten per theme: theme 2, level 3 gives
		// 13, while the label still shows the local 3.
		Num=num+(them-1)*10;
		Star=star;
		UnLock=unlock;
		
		if(unlock)
		{
			label.gameObject.SetActive(true);
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(true);
			star3.gameObject.SetActive(true);
			label.text=""+num;
			// Each star lights once the count reaches its position, so star=2 gives yes, yes, no.
			if(star>=1)
			{
				star1.spriteName="STAR_S_yes";
			}
			else
			{
				star1.spriteName="STAR_S_no";
			}
			if(star>=2)
			{
				star2.spriteName="STAR_S_yes";
			}
			else
			{
				star2.spriteName="STAR_S_no";
			}
			if(star>=3)
			{
				star3.spriteName="STAR_S_yes";
			}
			else
			{
				star3.spriteName="STAR_S_no";
			}
			butback.spriteName="bt_task_Open";
		}
		else
		{
			star1.gameObject.SetActive(false);
			star2.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			label.gameObject.SetActive(false);
			butback.spriteName="bt_task_Closs";
		}
	}

}
