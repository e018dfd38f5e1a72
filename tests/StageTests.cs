/*
 * Checks stage select, stage start through the preload, the locked-stage gift, heart gating, the
 * Next button, and the survival and story modes. Stages are numbered from 1 to 40, ten per
 * chapter, on buttons cub0 to cub9. Sence is the chapter: for Custom c it is (c-1)/10+1, so 23
 * gives 3.
 */
using System;
using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void StageSelectShowsTheChapterOfTheHighestUnlockedStageAndPages()
	{
		Play.Install();
		PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 12);
		// Score key CUSTOMSOUR+11 belongs to stage 11, which is cub0 of chapter 2.
		PlayerPrefs.SetInt(MainValue.CUSTOMSOUR + 11, 2);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Play.Click("Day_receive");
		Play.Click("Bu_Game_Begin");
		// Unlocked stage 12 opens chapter 2. There, cub0 is stage 11, showing two stars; cub1 is
		// stage 12, open; and cub2 is stage 13, locked, with its label hidden.
		Assert.Equal("第二章:日暮丘陵", Play.Text("CusTitle"));
		Assert.Equal("bt_task_Open", Play.SpriteName("cub1"));
		Assert.Equal("STAR_S_yes", Play.Get<CusomBu>("cub0").star2.spriteName);
		Assert.Equal("STAR_S_no", Play.Get<CusomBu>("cub0").star3.spriteName);
		Assert.Equal("1", Play.Get<CusomBu>("cub0").label.text);
		Assert.Equal("bt_task_Closs", Play.SpriteName("cub2"));
		Assert.False(Play.Get<CusomBu>("cub2").label.gameObject.activeSelf);

		Play.Click("Cleft");
		// The second Cleft stays on chapter 1, so paging stops at the first chapter.
		Play.Click("Cleft");
		Assert.Equal("第一章:北方森林", Play.Text("CusTitle"));
		Assert.Equal("bt_task_Open", Play.SpriteName("cub9"));
		for (int i = 0; i < 4; i++)
			Play.Click("Cright");
		// Four Cright clicks from chapter 1 stop at chapter 4, whose first stage (31) is locked.
		Assert.Equal("第四章:冰雪极地", Play.Text("CusTitle"));
		Assert.Equal("bt_task_Closs", Play.SpriteName("cub0"));
	}

	[Fact]
	public void AnUnlockedStageStartsItsRunOrFirstTheFightGiftWhoseCloseStartsIt()
	{
		bool gift = false;
		// The fight gift appears only on some starts, so the test tries up to 40 fresh installs
		// until one shows it.
		for (int tries = 0; tries < 40 && !gift; tries++)
		{
			Play.Menu();
			MainInfro.Heart_Number = 1;
			Play.Click("Bu_Game_Begin");
			Play.Click("cub0");
			gift = Play.Shown("fight_gift_ctrl_02");
			if (gift)
			{
				Assert.False(Play.Shown("mainpanel"));
				Play.Click("fight_gift_ctrl_02_btn_receive");
				// The unpaid gift logs billing code 010 and grants nothing. Closing it starts the
				// run.
				Assert.True(Play.Logged("DoBilling 010"));
				Assert.Equal(0, MainInfro.defen_number);
				Play.Click("fight_gift_ctrl_02_btn_close");
			}
			Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);
			Assert.Equal(1, MainInfro.Custom);
			Assert.Equal(1, MainInfro.Sence);
			Assert.False(Play.Shown("Custommenu"));
			// The preload is cloned under BigMap, and its fill grows from one frame to the next.
			Assert.Equal("BigMap", Play.Find("Preload(Clone)").transform.parent.name);
			Host.Frame();
			float fill = Play.Get<Preload>("Preload(Clone)").Progress.fillAmount;
			Host.Frame();
			Assert.True(Play.Get<Preload>("Preload(Clone)").Progress.fillAmount > fill);
			Play.Wait(1f);
			Assert.Equal(1, Host.Level);
			// Starting a stage and loading level 1 leave the single heart unspent.
			Assert.Equal(1, MainInfro.Heart_Number);
		}
		Assert.True(gift);
	}

	[Fact]
	public void ALockedStageOffersTheUnlockGiftAndStaysLockedUnpaid()
	{
		Play.Menu();
		Play.Click("Bu_Game_Begin");
		Play.Click("cub1");
		Assert.True(Play.Shown("gift_To_Lock"));
		Assert.False(Play.Shown("mainpanel"));
		Play.Click("gift_To_Lock_btn_receive");
		Assert.True(Play.Logged("DoBilling 008"));
		Play.Click("gift_To_Lock_btn_cancel");
		Assert.False(Play.Shown("gift_To_Lock"));
		Assert.True(Play.Shown("mainpanel"));
		Assert.Equal(new Vector3(0, 0, 0), Play.At("mainpanel"));
		Assert.Equal("bt_task_Closs", Play.SpriteName("cub1"));
		// -1 is Saved's default, so UNLOCKNUM was never written.
		Assert.Equal(-1, Play.Saved(MainValue.UNLOCKNUM));
	}

	[Fact]
	public void WithoutHeartsAStageOrNextOpensAHeartPanel()
	{
		Play.Menu();
		MainInfro.Heart_Number = 0;
		Play.Click("Bu_Game_Begin");
		Play.Click("cub0");
		Assert.True(Play.Shown("panel_HeartAdd"));
		// With 0 hearts, a stage opens the heart panel instead of a preload and lifts mainpanel to
		// y 6000.
		Assert.Equal(6000f, Play.At("mainpanel").y);
		Assert.Null(Play.Find("Preload(Clone)"));
		Play.Click("Heart_close");
		Assert.Equal(0f, Play.At("mainpanel").y);

		Play.Click("Next_Button");
		// Next_Button uses a separate heartadd clone under BigMap and lifts Custommenu instead.
		GameObject panel = Play.Find("heartadd(Clone)");
		Assert.Equal("BigMap", panel.transform.parent.name);
		Assert.Equal(6000f, Play.At("Custommenu").y);
		Play.Wait(0.1f);
		Play.Click("Heart_close");
		// Closing it deactivates the clone rather than destroying it, which is why the held
		// reference is checked.
		Assert.False(panel.activeSelf);
		Assert.Equal(0f, Play.At("Custommenu").y);
	}

	[Fact]
	public void NextStartsTheNextStageUpToFortyAfterAClearTheSameAfterALossAndSurvivalAgain()
	{
		Play.Menu();
		MainInfro.Custom = 10;
		MainInfro.Sence = 1;
		Play.Click("Next_Button");
		Assert.Equal(11, MainInfro.Custom);
		// Stage 10 to 11 crosses into chapter 2.
		Assert.Equal(2, MainInfro.Sence);

		Play.Menu();
		MainInfro.Custom = 9;
		Play.Click("Next_Button");
		Assert.Equal(10, MainInfro.Custom);
		Assert.Equal(1, MainInfro.Sence);

		Play.Menu();
		MainInfro.Custom = 7;
		MainInfro.isFailed = true;
		Play.Click("Next_Button");
		// After a loss, Next replays the same stage in story mode.
		Assert.Equal(7, MainInfro.Custom);
		Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);

		Play.Install();
		PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 40);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Play.Click("Day_receive");
		// With 40 stages unlocked, chapter 4 is shown, so cub9 is stage 40.
		Play.Stage(9);
		Assert.Equal(40, MainInfro.Custom);
		// The 150 s wait lets the run end with result 1.
		Play.Wait(150f);
		Assert.Equal(1, Play.Get<CompletSc>("GameOver").result);
		Play.Click("Over_back");
		// Clearing stage 40 does not raise UNLOCKNUM past 40.
		Assert.Equal(40, Play.Saved(MainValue.UNLOCKNUM));
		Play.Click("Next_Button");
		Assert.Equal(40, MainInfro.Custom);
		Assert.Equal(4, MainInfro.Sence);
		Play.Wait(1f);
		// Next after the last stage stays on stage 40, chapter 4, and the RenWu object shows.
		Assert.True(Play.Shown("RenWu"));

		Play.Menu();
		MainInfro.Custom = 45;
		Play.Click("Bu_Story");
		Play.Wait(1f);
		// Bu_Story brings Custom 45 down to stage 40.
		Assert.Equal(40, MainInfro.Custom);
		Assert.Equal(4, MainInfro.Sence);

		Play.Menu();
		MainInfro.Old_GameMode = MainValue.MODE_SHENGCUN;
		Play.Click("Next_Button");
		// When the previous mode was survival, Next starts survival again without RenWu.
		Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
		Play.Wait(1f);
		Assert.Equal(1, Host.Level);
		Assert.False(Play.Shown("RenWu"));
	}

	[Fact]
	public void SurvivalIsFreeWhenUnlockedCostsFiftyCrystalsOnceOrAsksThePhone()
	{
		Play.Menu();
		Play.Click("Bu_Shengcun");
		// Locked survival with no crystals asks the phone side (Pay(8)) and stays on level 0.
		Assert.True(Play.Logged("Android currentActivity.Pay(8)"));
		Assert.Equal(0, Host.Level);

		MainInfro.CryNumber = 60;
		Play.Click("Bu_Shengcun");
		// With 60 crystals the unlock costs 50 (10 left), is saved, and removes mainpanel before
		// loading.
		Assert.Equal(10, Play.Saved(MainValue.PRECRY));
		Assert.Equal(1, Play.Saved(MainValue.SHENGCUNLOCK));
		Assert.Null(Play.Find("mainpanel"));
		Play.Wait(1f);
		Assert.Equal(1, Host.Level);
		Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);

		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.Equal("READY!", Play.Text("La_Shengcun_Time"));
		Play.Click("Bu_Shengcun");
		Play.Wait(1f);
		Assert.Equal(1, Host.Level);
		// Once unlocked, survival shows READY! and starts for free, so crystals stay at 10.
		Assert.Equal(10, MainInfro.CryNumber);

		// A stamp 3725 s ahead is 1:02:05. After start-up and the wait it reads 1:02:04 or
		// 1:02:03.
		PlayerPrefs.SetInt(MainValue.TIME_SHENGCUN, (int)(DateTime.Now.Ticks / 10000000L) + 3725);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.Matches("^1:02:0[34]$", Play.Text("La_Shengcun_Time"));
	}

	[Fact]
	public void TheStoryAndSurvivalButtonsLoadTheGameThroughTheirPreload()
	{
		Play.Menu();
		MainInfro.Custom = 23;
		Play.Click("Bu_Story");
		Assert.False(Play.Shown("Bu_Story"));
		Assert.True(Play.Shown("Preload_story"));
		Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);
		// Custom 23 gives chapter 3, and the story button gives way to its own preload.
		Assert.Equal(3, MainInfro.Sence);
		Play.Wait(1f);
		Assert.Equal(1, Host.Level);

		Play.Menu();
		Play.Click("Bu_Survival");
		Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
		// The survival button starts survival at chapter 1.
		Assert.Equal(1, MainInfro.Sence);
		Play.Wait(1f);
		Assert.Equal(1, Host.Level);
	}
}
