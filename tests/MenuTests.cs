/*
 * Checks the start screen and menu navigation by driving the game through Play with clicks, keys
 * and frames, then asserting which objects are active, where panels sit and whether Host.quit was
 * set. Panels leave the view by moving to far offsets such as 3000 or 6000, so a position check
 * stands for visibility. Scene reloads call Application.LoadLevel and then one Host.Frame, so the
 * rebuilt scene runs before the asserts.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void KeypadEnterShowsTheMapAndOnlyAClickOpensItAtOnceOnTheNextMenuLoad()
	{
		Play.Install();
		// Keypad Enter opens the map like Bu_Begin, but after the reload the start screen is back,
		// so this key path does not keep whatever state the click leaves behind.
		Play.Key(KeyCode.KeypadEnter);
		Assert.True(Play.Shown("BigMap"));
		Assert.False(Play.Shown("StartMenu"));
		Application.LoadLevel(0);
		Host.Frame();
		Assert.True(Play.Shown("StartMenu"));
		Assert.False(Play.Shown("BigMap"));

		// The click does keep that state: reloading level 0 now skips StartMenu and shows BigMap
		// at once.
		Play.Click("Bu_Begin");
		Application.LoadLevel(0);
		Host.Frame();
		Assert.True(Play.Shown("BigMap"));
		Assert.False(Play.Shown("StartMenu"));
	}

	[Fact]
	public void QuitButtonAndEscapeOnTheStartScreenQuit()
	{
		Play.Install();
		Play.Click("Bu_Quit");
		Assert.True(Host.quit);

		// A second Install is needed because Host.quit is still true from the first check; Restart
		// resets Host's statics.
		Play.Install();
		Play.Key(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	[Fact]
	public void MainPanelButtonsMoveTheViewsAndBackFromTheMainViewEndsInTheExitDialog()
	{
		Play.Menu();
		// Bu_playswich slides the shop in to x -240 and pushes the main view out to x 3000.
		Play.Click("Bu_playswich");
		Assert.Equal(new Vector3(-240, 0, 0), Play.At("ShopObject"));
		Assert.Equal(new Vector3(3000, 0, 0), Play.At("mainMenu"));
		// Escape from the shop brings the main view back to (0,20,0), its resting place after
		// Play.Menu.
		Play.Key(KeyCode.Escape);
		Assert.Equal(new Vector3(0, 20, 0), Play.At("mainMenu"));
		Play.Click("Bu_Game_Begin");
		Assert.Equal(new Vector3(0, 0, 0), Play.At("Custommenu"));
		Play.Click("Bu_Back_Menu");
		Assert.Equal(new Vector3(0, 3000, 0), Play.At("Custommenu"));
		Play.Click("Bu_lvup_info");
		Assert.Equal(new Vector3(0, 0, 0), Play.At("InfoPanel"));
		Play.Click("Bu_Back_Menu");
		Assert.Equal(new Vector3(3000, 0, 0), Play.At("InfoPanel"));

		// A third Bu_Back_Menu, now on the main view, does not quit. It opens the exit dialog and
		// lifts mainpanel to y 6000.
		Play.Click("Bu_Back_Menu");
		Assert.True(Play.Shown("gift_To_Level_ctrl"));
		Assert.Equal(6000f, Play.At("mainpanel").y);
		Assert.False(Host.quit);
		// Only cancel in that dialog sets Host.quit.
		Play.Click("gift_To_Level_ctrl_btn_cancel");
		Assert.True(Host.quit);

		Play.Menu();
		// On the main view, Escape opens the same dialog and a second Escape quits.
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Shown("gift_To_Level_ctrl"));
		Play.Key(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	[Fact]
	public void ExitPanelQuitsOrReturnsToTheMainView()
	{
		Play.Menu();
		Play.Click("Bu_playswich");
		// Bu_BackGame closes the exit panel without quitting.
		Play.Click("Bu_BackGame");
		Assert.Equal(new Vector3(0, 20, 0), Play.At("mainMenu"));
		Assert.False(Host.quit);
		Play.Click("Bu_EeitGame");
		Assert.True(Host.quit);
	}

	[Fact]
	public void TheDailyGiftOpensOnTheFirstStartOfADayOnly()
	{
		Play.Install();
		Play.Click("Bu_Begin");
		// The gift panel appears only after a short delay, so the test waits before checking.
		Play.Wait(0.1f);
		Assert.True(Play.Shown("DayAddObject"));
		Assert.Equal(new Vector3(3000, 0, 0), Play.At("mainMenu"));
		Play.Click("Day_receive");
		Assert.False(Play.Shown("DayAddObject"));
		Assert.Equal(new Vector3(0, 20, 0), Play.At("mainMenu"));
		// A new install ends with 200 gold after the gift, both on the label and in prefs.
		Assert.Equal("200", Play.Text("Gold_Number"));
		Assert.Equal(200, Play.Saved(MainValue.PREGOLD));
		Assert.Equal(DateTime.Now.DayOfYear, Play.Saved("OldDay"));

		// Restarting on the same prefs file on the same day finds OldDay equal to today, so no
		// gift shows.
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.False(Play.Shown("DayAddObject"));
		Assert.Equal(new Vector3(0, 20, 0), Play.At("mainMenu"));

		// Storing tomorrow's day of year still brings the gift back, so any stored day that
		// differs from today counts as a new day.
		PlayerPrefs.SetInt("OldDay", DateTime.Now.DayOfYear + 1);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.True(Play.Shown("DayAddObject"));
	}

	[Fact]
	public void AFailedRunOpensTheResultPanelWhoseButtonsGoToStageSelectOrInfo()
	{
		Play.Menu();
		Play.Stage(0);
		// Setting Hp to 0 ends the run, and the 0.2 s wait lets the revive prompt appear.
		MainUi.Hp = 0;
		Play.Wait(0.2f);
		Play.Click("Relife_no");
		// Refusing to revive loads level 0 again.
		Assert.Equal(0, Host.Level);
		Play.Wait(0.1f);
		Assert.True(Play.Shown("BigMap"));
		Assert.Equal(new Vector3(-200, 0, 0), Play.At("SucessObject"));
		Assert.Equal("失败", Play.Text("Sucess_state"));
		Assert.Equal("STAR_S_no", Play.SpriteName("Sucess_star1"));
		// The result panel clears is_GameOver once it has shown the failure with no stars.
		Assert.False(MainInfro.is_GameOver);

		Play.Click("Sucess_Button");
		Assert.Equal(new Vector3(0, 0, 0), Play.At("InfoPanel"));
		Assert.Equal("战士", Play.Text("Info_name"));
		Assert.Equal("Lv1", Play.Text("Info_lv"));
		Assert.Equal("Lv1", Play.Text("Info_Act"));

		Play.Restart();
		// Setting is_GameOver by hand rebuilds the return-from-game path without playing a stage.
		MainInfro.is_GameOver = true;
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Play.Click("Sucess_Button_back");
		Assert.Equal(new Vector3(0, 0, 0), Play.At("Custommenu"));
		// No run result was filled in, so the state label stays empty.
		Assert.Equal("", Play.Text("Sucess_state"));
	}
}
