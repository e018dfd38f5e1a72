/*
 * Button on the pause panel whose role is set by the Button field. It can toggle music or sound
 * effects and keep its sprite in step. It can also retry the level or go back to the menu; each
 * costs one heart unless hearts are infinite.
 */
using UnityEngine;
using System;

public class PusePanelButton : MonoBehaviour {
	public enum Button{
		music,yinxiao,retu,back,
	}
	public Button button=Button.music;
	private MainUi ui;
	public UISprite bc;
	// Use this for initialization
	void Start () {
		ui=Camera.mainCamera.GetComponent<MainUi>();
		// Shows the "_p" sprite variant when the setting is off.
		if(button==Button.music){
			if(!MainInfro.isMusic){
				bc.spriteName="music_p";
			}else{
				bc.spriteName="music";
			}
		}else if(button==Button.yinxiao){
			if(!MainInfro.isYinxiao){
				bc.spriteName="yinxiao_p";
			}else{
				bc.spriteName="yinxiao";
			}
		}
	}
	
	void OnClick(){
		if(button==Button.music){
			// MusicControl's result is taken as whether music is playing after the toggle.
			bool is_play=ui.MusicControl();
			if(!is_play){
				bc.spriteName="music_p";
			}else{
				bc.spriteName="music";
			}
		}else if(button==Button.yinxiao){
			if(MainInfro.isYinxiao){
				MainInfro.isYinxiao=false;
				bc.spriteName="yinxiao_p";
			}else{
				MainInfro.isYinxiao=true;
				bc.spriteName="yinxiao";
			}
		}else if(button==Button.retu){
			// Resets the time scale so the reloaded scene runs at normal speed.
			Time.timeScale=1f;
			if(MainInfro.is_Heart_infinite==0){
				// Times are Ticks/10,000,000 (whole seconds) cast to int. A new 15-minute refill
				// deadline starts when hearts are full or the old deadline has passed. For
				// example, 5 hearts become 4, with the deadline set to now plus 15 minutes.
				if(MainInfro.Heart_Number==5||(MainInfro.Heart_SaveTime-(int)(DateTime.Now.Ticks/10000000))<=0){
					MainInfro.Heart_SaveTime=(int)(DateTime.Now.AddMinutes(15).Ticks/10000000);
					PlayerPrefs.SetInt(MainValue.TIME_HEART,(int)(DateTime.Now.AddMinutes(15).Ticks/10000000));
				}
				MainInfro.Heart_Number--;
				PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			}
			// This checks the count after the spend: 1 heart drops to 0 and the level is not
			// reloaded.
			if(MainInfro.is_Heart_infinite==1||MainInfro.Heart_Number>=1){
				Application.LoadLevel(MainInfro.Sence);
			}
		}else if(button==Button.back){
			if(MainInfro.is_Heart_infinite==0){
				if(MainInfro.Heart_Number==5||(MainInfro.Heart_SaveTime-(int)(DateTime.Now.Ticks/10000000))<=0){
					MainInfro.Heart_SaveTime=(int)(DateTime.Now.AddMinutes(15).Ticks/10000000);
					PlayerPrefs.SetInt(MainValue.TIME_HEART,(int)(DateTime.Now.AddMinutes(15).Ticks/10000000));
				}
				MainInfro.Heart_Number--;
				PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			}
			ui.BackMenu();
		}
	}
}
