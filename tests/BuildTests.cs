/*
 * Plays the game through the stub engine and checks what carries over between runs. One test
 * checks that a cleared stage's gold, stars and unlock are saved to PlayerPrefs and counted once.
 * The other checks a fresh install's defaults and that saved values are read back after a restart.
 */
using System;
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void AClearedRunIsRecordedOnceWithItsBestStarsAndTheNextStageUnlocked()
	{
		Play.Menu();
		Play.Stage(0);
		// Gold is set directly on GameStatic rather than picked up, and the test later expects 210
		// both in MainInfro.GoldNumber and in the saved PREGOLD.
		GameStatic.R_gold = 10;
		Play.Wait(45f);
		Assert.True(Play.Shown("GameOver"));
		Assert.Equal(1, Play.Get<CompletSc>("GameOver").result);
		Assert.False(Play.Shown("Relife"));
		Assert.Equal("0", Play.Text("Over_Score"));
		GameObject back = Play.Find("Over_back");
		// Back is pressed twice, and gold, stars and UNLOCKNUM are read after both presses, so a
		// clear must be recorded only once.
		back.SendMessage("OnClick");
		back.SendMessage("OnClick");
		// In the stub, a load asked for through Application.LoadLevel happens at the start of the
		// next Host.Frame, so one frame is run before Host.Level is read.
		Host.Frame();
		Assert.Equal(0, Host.Level);
		Assert.Equal(210, MainInfro.GoldNumber);
		Assert.Equal(210, Play.Saved(MainValue.PREGOLD));
		Assert.Equal(2, Play.Saved(MainValue.CUSTOMSOUR + 1));
		Assert.Equal(2, Play.Saved(MainValue.UNLOCKNUM));
		Assert.Equal(2, MainInfro.Start_Number);
		Assert.True(Play.Shown("cub1"));
		Assert.Equal("bt_task_Open", Play.SpriteName("cub1"));

		Play.Click("Sucess_Button_back");
		Play.Click("cub0");
		if (Play.Shown("fight_gift_ctrl_02"))
			Play.Click("fight_gift_ctrl_02_btn_close");
		// A second clear of stage one with no gold set must leave gold, the saved stars and the
		// unlock count unchanged.
		Play.Wait(46f);
		Play.Click("Over_back");
		Assert.Equal(210, MainInfro.GoldNumber);
		Assert.Equal(2, Play.Saved(MainValue.CUSTOMSOUR + 1));
		Assert.Equal(2, Play.Saved(MainValue.UNLOCKNUM));
	}

	[Fact]
	public void ANewPlayerStartsWithTheDefaultsAndSavedValuesAreReadBackOnTheNextStart()
	{
		Play.Install();
		Assert.Equal(5, MainInfro.Heart_Number);
		Assert.Equal("warrior", MainInfro.whatPlayer);
		Assert.Equal(1, MainInfro.LV_WARRIOR);
		Assert.Equal(0, MainInfro.LV_ACHER + MainInfro.LV_MAGIC);
		Assert.Equal(10f, MainInfro.HPMAX);
		Assert.Equal(100f, MainInfro.MPMAX);
		Assert.True(MainInfro.isMusic && MainInfro.isYinxiao);
		Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);

		PlayerPrefs.SetInt(MainValue.PREGOLD, 1234);
		PlayerPrefs.SetInt(MainValue.PRECRY, 56);
		PlayerPrefs.SetInt(MainValue.PREDEFEN, 1);
		PlayerPrefs.SetInt(MainValue.PRESKILLBAN, 2);
		PlayerPrefs.SetInt(MainValue.PREDARGON, 3);
		PlayerPrefs.SetInt(MainValue.PREHPADD, 4);
		PlayerPrefs.SetInt("relife_Num", 2);
		PlayerPrefs.SetInt("acher", 1);
		PlayerPrefs.SetString(MainValue.PREPLAY, "acher");
		PlayerPrefs.SetFloat(MainValue.PREHP, 14f);
		PlayerPrefs.SetInt(MainValue.PREATK, 2);
		PlayerPrefs.SetInt(MainValue.ISFIRST, 1);
		// Thirty stages at 3 and ten at 1 sum to 100, which is the Start_Number the test expects
		// after the restart.
		for (int i = 1; i <= 40; i++)
			PlayerPrefs.SetInt(MainValue.CUSTOMSOUR + i, i <= 30 ? 3 : 1);
		PlayerPrefs.SetInt("OldDay", DateTime.Now.DayOfYear);
		// In the stub each PlayerPrefs set has already written the prefs file, so every value
		// above is on disk before Play.Restart.
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);

		Assert.Equal(2, MainInfro.relife_Num);
		Assert.Equal(14f, MainInfro.HPMAX);
		Assert.Equal(2, MainInfro.AtkLv);
		Assert.Equal(1, MainInfro.isFirst);
		Assert.Equal(100, MainInfro.Start_Number);
		Assert.Equal("1234", Play.Text("Gold_Number"));
		Assert.Equal("56", Play.Text("Cry_Number"));
		Assert.Equal("1", Play.Text("Defen_Number"));
		Assert.Equal("2", Play.Text("Skillban_Number"));
		Assert.Equal("3", Play.Text("Dargon_Number"));
		Assert.Equal("4", Play.Text("Hpadd_Number"));
		Assert.Equal("100/120", Play.Text("La_renwu"));
		Assert.Equal("a", Play.SpriteName("Sp_Rank"));
		Assert.Equal("archer", Play.SpriteName("Play_Image"));
		Assert.Equal("弓箭手", Play.Text("play_name_main"));
		Assert.False(Play.Shown("Bu_Buyplay"));
	}
}
