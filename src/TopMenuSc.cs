/*
 * Keeps a stamina count of up to five hearts on screen and refills it at one heart per 15 minutes.
 * The count and deadline live in MainInfro's shared Heart_Number and Heart_SaveTime, and both are
 * saved through PlayerPrefs. Start finds the UI objects, turns the saved deadline into a countdown
 * of remaining seconds and credits hearts earned while away, then schedules timeAdd once a second.
 * timeAdd redraws the hearts when the count has changed, shows the countdown as mm:ss and awards a
 * heart when it runs out. FlashHeart paints the five sprites.
 */
using UnityEngine;
using System;
public class TopMenuSc : MonoBehaviour
{
		private UISprite Top_heart1;
		private UISprite Top_heart2;
		private UISprite Top_heart3;
		private UISprite Top_heart4;
		private UISprite Top_heart5;
		private UILabel La_NumberHeart;		
		/// <summary>
		/// Heart count last painted by FlashHeart; timeAdd repaints only when Heart_Number differs
		/// from it.
		/// </summary>
		private int Old_Number;
		private int endTime;
		private int currentTime;
		/// <summary>
		/// Seconds left until the next heart; timeAdd lowers it by one per call, and a value
		/// already below zero makes the next call award a heart.
		/// </summary>
		private int startTime;
		private int second;//秒
		private int minute;//分钟
		
		// Use this for initialization
		void Start ()
		{
				InitState ();
				// Both sides are whole seconds derived from DateTime ticks (10,000,000 per
				// second), so a negative result means the saved deadline has already passed.
				startTime = MainInfro.Heart_SaveTime - ((int)(System.DateTime.Now.Ticks / 10000000L));
				if (startTime < 0 && MainInfro.Heart_Number < 5) {
						int TempHeartNum;
						// One heart per full 15 minutes overdue, e.g. startTime -2000 gives 2
						// hearts; under 900 seconds gives 0, and the negative countdown is left
						// for the first timeAdd call to award a heart.
						TempHeartNum = (-startTime) / (15 * 60);//求当前时间与保存时间的差值
						#region
						if (TempHeartNum > 0) {
								MainInfro.Heart_Number += TempHeartNum;//在加上计算后的体力数量
								if (MainInfro.Heart_Number > 5) {
										MainInfro.Heart_Number = 5;//但不大于5						
								} else if (MainInfro.Heart_Number < 5) {
										// Carries the unused part of the overdue time into the new
										// deadline: with startTime -2000 and 2 hearts, the
										// deadline becomes now + 900 - 2000 + 1800 = now + 700, so
										// 700 seconds remain.
										MainInfro.Heart_SaveTime = (int)((DateTime.Now.AddMinutes (15).Ticks) / 10000000L) + startTime + TempHeartNum * 60 * 15;
										PlayerPrefs.SetInt (MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
										startTime = MainInfro.Heart_SaveTime - ((int)(System.DateTime.Now.Ticks / 10000000L));
								}
								PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
						}
						#endregion
				} else if (startTime > 15*60) {
						// A countdown longer than 15 minutes is reset to a fresh 15-minute
						// deadline.
						MainInfro.Heart_SaveTime = (int)((DateTime.Now.AddMinutes (15).Ticks) / 10000000L);
						PlayerPrefs.SetInt (MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
						startTime = 15 * 60;//然后把倒计时设置为15分钟 
				}
				// The first call runs at once, then every second until timeAdd calls CancelInvoke.
				InvokeRepeating ("timeAdd", 0f, 1f);
				FlashHeart (MainInfro.Heart_Number);
		}

		/// <summary>
		/// Sprites up to number turn white and the rest black; a number outside 0 to 5 leaves the
		/// colors unchanged but is still recorded in Old_Number.
		/// </summary>
		private void FlashHeart (int number)
		{ 
                switch (number) {
				case 0:			
						Top_heart1.color = Color.black;
						Top_heart2.color = Color.black;
						Top_heart3.color = Color.black;
						Top_heart4.color = Color.black;
						Top_heart5.color = Color.black;
						break;
				case 1:
						Top_heart1.color = Color.white;	
						Top_heart2.color = Color.black;
						Top_heart3.color = Color.black;
						Top_heart4.color = Color.black;
						Top_heart5.color = Color.black;
						break;
				case 2:
						Top_heart1.color = Color.white;
						Top_heart2.color = Color.white;
						Top_heart3.color = Color.black;
						Top_heart4.color = Color.black;
						Top_heart5.color = Color.black;
						break;
				case 3:
						Top_heart1.color = Color.white;
						Top_heart2.color = Color.white;
						Top_heart3.color = Color.white;
						Top_heart4.color = Color.black;
						Top_heart5.color = Color.black;
						break;
				case 4:
						Top_heart1.color = Color.white;
						Top_heart2.color = Color.white;
						Top_heart3.color = Color.white;
						Top_heart4.color = Color.white;
						Top_heart5.color = Color.black;
						break;
				case 5:
						Top_heart1.color = Color.white;
						Top_heart2.color = Color.white;
						Top_heart3.color = Color.white;
						Top_heart4.color = Color.white;
						Top_heart5.color = Color.white;
						break;
        		}
				Old_Number = number;

		}

		private void InitState ()
		{
				// GameObject.Find only returns active objects, so these must be active in the
				// scene when Start runs.
				La_NumberHeart = GameObject.Find ("Heart_Number").GetComponent<UILabel> ();
				Top_heart1 = GameObject.Find ("Top_Heart1").GetComponent<UISprite> ();
				Top_heart2 = GameObject.Find ("Top_Heart2").GetComponent<UISprite> ();
				Top_heart3 = GameObject.Find ("Top_Heart3").GetComponent<UISprite> ();
				Top_heart4 = GameObject.Find ("Top_Heart4").GetComponent<UISprite> ();
				Top_heart5 = GameObject.Find ("Top_Heart5").GetComponent<UISprite> ();
		}
		private void timeAdd ()
		{
				//判断心的颜色
				if (Old_Number != MainInfro.Heart_Number) {
						FlashHeart (MainInfro.Heart_Number);
				}
				//体力倒数
				if (MainInfro.is_Heart_infinite == 0) {
						if (MainInfro.Heart_Number < 5) {
								endTime = startTime - 1;
								if (endTime >= 0) {
										// E.g. endTime 65 gives minute 1 and second 5, shown as
										// 01:05.
										minute = endTime / 60;
										second = endTime % 60;
										string secondPad = second < 10 ? ":0" : ":";                                       
										string minutePad = minute < 10 ? "0" : string.Empty;
										La_NumberHeart.text = minutePad + minute + secondPad + second;
										startTime = endTime;
								} else {
										// The countdown ran out: award one heart and save it, and
										// if the count is still below five, start a new 15-minute
										// deadline.
										MainInfro.Heart_Number++;
										FlashHeart (MainInfro.Heart_Number);
										PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
										if (MainInfro.Heart_Number < 5) {
												MainInfro.Heart_SaveTime = (int)((DateTime.Now.AddMinutes (15).Ticks) / 10000000L);
												PlayerPrefs.SetInt (MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
												startTime = MainInfro.Heart_SaveTime - ((int)(System.DateTime.Now.Ticks / 10000000L));
										}																					
								}
						} else if (MainInfro.Heart_Number == 5) {							
								// Repeating keeps running at five hearts, so a later drop below
								// five resumes counting from startTime as it was left.
								La_NumberHeart.text = "max";						
						} else if (MainInfro.Heart_Number > 5) {
								La_NumberHeart.text = "+" + (MainInfro.Heart_Number - 5);
								// Above five the label shows the surplus, e.g. 7 hearts as +2, and
								// the once-per-second updates stop.
								CancelInvoke ();
						}
				} else {
						La_NumberHeart.text = "无限";
						// With infinite hearts the label shows fixed text and the updates stop.
						CancelInvoke();
				}

		}
}
