/*
 * Drives a running stage, or survival mode, through the stub engine and checks movement, camera
 * follow, the revive question, survival bosses, pausing, skill items, shop panels and MainUi
 * counters. Each test starts at the menu through the Play helpers and forces a case by setting
 * static game state such as MainUi.Hp directly. It then lets simulated time pass and reads labels,
 * sprites, saved prefs, billing lines in the log and the camera's position.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
	static Vector3 Camera()
	{
		return Play.Find("Main Camera").transform.position;
	}

	[Fact]
	public void TheRunSpawnsTheHeroFollowsItAndShowsTheHudAndTheStageTasks()
	{
		Play.Menu();
		Play.Stage(0);
		GameObject player = Play.Find("player");
		Assert.NotNull(player);
		Assert.Equal("10 /10", Play.Text("Hp_Label"));
		Assert.Equal("获得金币", Play.Text("Title_Renwu_Infro1"));
		Assert.Equal("消灭怪兽", Play.Text("Title_Renwu_Infro2"));
		Assert.Equal("无伤通关", Play.Text("Title_Renwu_Infro3"));
		Assert.Equal("0/10", Play.Text("Title_Renwu_Num1"));
		Assert.Equal("1/1", Play.Text("Title_Renwu_Num3"));
		Assert.Equal("点击屏幕左侧跳跃", Play.Text("Help_Label"));
		float x = player.transform.position.x;
		Play.Wait(5f);
		// A gain of 49 to 51 units in 5 s means the hero moves about 10 units per second.
		Assert.InRange(player.transform.position.x - x, 49f, 51f);
		Assert.InRange(Camera().x - player.transform.position.x, 0.1f, 5f);
		Assert.True(Play.At("BackGround1").x >= 40f);
		Assert.Null(Play.Find("SpeedUp(Clone)"));
		// With MP at 50, the test expects speed level 2 within 7 s and a SpeedUp(Clone) under the
		// camera. The stub names each copy after its source plus "(Clone)".
		MainUi.MP = 50;
		Play.Wait(7f);
		Assert.Equal(2, MainUi.SpeedLv);
		Assert.Equal("Main Camera", Play.Find("SpeedUp(Clone)").transform.parent.name);
		Assert.Equal(0.307f, Play.Get<UISprite>("Power_Bar").fillAmount, 3);
		// Speed level 3 is expected 10 s later and level 4 after 18 s more, 5 + 7 + 10 + 18 = 40 s
		// into the run, with no game over.
		Play.Wait(10f);
		Assert.Equal(3, MainUi.SpeedLv);
		Play.Wait(18f);
		Assert.Equal(4, MainUi.SpeedLv);
		Assert.False(Play.Shown("GameOver"));
	}

	[Fact]
	public void AtNoHpTheReviveQuestionShowsAndARevivePlaysOnOrNoRecordsTheLoss()
	{
		Play.Menu();
		Play.Stage(0);
		MainUi.Hp = 0;
		Play.Wait(0.2f);
		Assert.True(Play.Shown("Relife"));
		Assert.Equal("当前x0", Play.Text("Relife_cur"));
		Assert.Equal("购买", Play.Text("Info_Buy_yes"));
		Assert.True(Play.Shown("Label_ask_buy_relife"));
		// With no revives held, the yes button reads 购买, and pressing it is checked only by the
		// billing line it logs.
		Play.Click("Relife_yes");
		Assert.True(Play.Logged("DoBilling 009"));

		MainInfro.relife_Num = 2;
		Play.Wait(0.1f);
		Assert.Equal("是", Play.Text("Info_Buy_yes"));
		// With two revives held, the button reads 是. Pressing it spends one, saved as 1, restores
		// Hp to 10 and lets the run go on, with the camera moving over 5 units in the next second.
		Play.Click("Relife_yes");
		Assert.Equal(1, Play.Saved("relife_Num"));
		Assert.Equal(10, MainUi.Hp);
		Assert.False(Play.Shown("GameOver"));
		Assert.False(MainUi.isGameOver);
		float x = Camera().x;
		Play.Wait(1f);
		Assert.True(Camera().x > x + 5);

		MainUi.Hp = 0;
		Play.Wait(0.2f);
		Assert.True(Play.Shown("Relife"));
		Play.Click("Relife_no");
		Assert.Equal(0, Host.Level);
		Assert.True(MainInfro.isFailed);
		Assert.Equal(-1, Play.Saved(MainValue.CUSTOMSOUR + 1));
	}

	[Fact]
	public void SurvivalBringsTheNextBossLevelsUpAndIsWonAfterTheFourthChapter()
	{
		Play.Menu();
		Play.Click("Bu_Survival");
		Play.Wait(1.2f);
		Assert.Equal(2, MainInfro.Custom);
		MainSc_02 sc = Play.Get<MainSc_02>("Main Camera");
		// Setting BossHp to -1 is expected to give, within 0.2 s, a score of 9000, a new BossHp of
		// 8000 and Sence 2. The between-scene flags are expected to clear about 3 s later.
		MainUi.BossHp = -1;
		Play.Wait(0.2f);
		Assert.Equal(9000, MainUi.Scour);
		Assert.Equal(8000f, MainUi.BossHp);
		Assert.Equal(2, MainInfro.Sence);
		Assert.True(sc.IsNextSence() && MainUi.isNoEnmy);
		Play.Wait(3.1f);
		Assert.False(sc.IsNextSence() || MainUi.isNoEnmy || MainUi.isNoFall);
		Play.Wait(17f);
		Assert.Equal(3, MainInfro.Custom);

		// Jumping Sence to 4 before the same BossHp step should end survival with result 4 and no
		// revive question, and give a score of 36000 half a second later.
		MainInfro.Sence = 4;
		MainUi.BossHp = -1;
		Play.Wait(0.2f);
		Assert.True(Play.Shown("GameOver"));
		Assert.Equal(4, Play.Get<CompletSc>("GameOver").result);
		Assert.False(Play.Shown("Relife"));
		Play.Wait(0.5f);
		Assert.Equal(36000, MainUi.Scour);
		Play.Click("Over_back");
		Play.Wait(1.1f);
		Assert.Equal("成功", Play.Text("Sucess_state"));
		// The win saves 10 as PRECRY, and the loss below must leave it at 10. The time pattern
		// accepts any seconds from 0:59:00 to 0:59:59.
		Assert.Equal(10, Play.Saved(MainValue.PRECRY));
		Assert.Matches("^0:59:[0-5][0-9]$", Play.Text("La_Shengcun_Time"));

		Play.Click("Bu_Survival");
		Play.Wait(1.2f);
		MainUi.Hp = 0;
		Play.Wait(0.2f);
		Assert.Equal(2, Play.Get<CompletSc>("GameOver").result);
		Assert.True(Play.Shown("Relife"));
		Play.Click("Relife_no");
		Assert.Equal(10, Play.Saved(MainValue.PRECRY));
	}

	[Fact]
	public void PauseStopsTimeTogglesSoundAndRetryOrBackCostAHeart()
	{
		Play.Menu();
		Play.Stage(0);
		Play.Click("Bu_Puse");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(220f, Play.At("PusePlanel").y);
		// With timeScale 0, the stub's deltaTime and clock step are 0, and the camera is expected
		// to stay still for the next second.
		float x = Camera().x;
		Play.Wait(1f);
		Assert.Equal(x, Camera().x);
		Play.Key(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3000f, Play.At("PusePlanel").y);

		Play.Click("Puse_music");
		Assert.Equal("music_p", Play.SpriteName("Puse_music"));
		Assert.False(Play.Get<AudioSource>("Main Camera").isPlaying);
		Play.Click("Puse_yinxiao");
		Assert.Equal("yinxiao_p", Play.SpriteName("Puse_yinxiao"));
		Assert.False(MainInfro.isYinxiao);

		// Ticks count in 100 ns units, so dividing by 10,000,000 counts seconds. The saved
		// TIME_HEART is expected to lie 899 to 901 above this value, about 900 s.
		int now = (int)(DateTime.Now.Ticks / 10000000L);
		Play.Click("Bu_Puse");
		// Retrying costs a heart, saved as 4, and reloads level 1 with the camera near x 0. Going
		// back costs another heart, saved as 3, and returns to level 0.
		Play.Click("Puse_retu");
		Assert.Equal(4, Play.Saved(MainValue.HEART_NUMBER));
		Assert.InRange(Play.Saved(MainValue.TIME_HEART) - now, 899, 901);
		Assert.Equal(1, Host.Level);
		Assert.InRange(Camera().x, -5f, 5f);

		Play.Wait(0.2f);
		Play.Click("Bu_Puse");
		Play.Click("Puse_back");
		Assert.Equal(3, Play.Saved(MainValue.HEART_NUMBER));
		Assert.Equal(0, Host.Level);
	}

	[Fact]
	public void SkillsSpendAnItemEach()
	{
		Play.Menu();
		MainInfro.dargon_number = 1;
		MainInfro.defen_number = 1;
		MainInfro.skillban_number = 1;
		MainInfro.hpadd_number = 2;
		Play.Stage(0);
		Play.Click("Skill_dragon");
		Assert.NotNull(Play.Find("Dragon(Clone)"));
		Assert.Equal(100, MainInfro.GoldNumber);
		Assert.Equal(1, GameStatic.R_Dragon);
		Assert.Equal(0, Play.Saved(MainValue.PREDARGON));
		Assert.True(Play.Shown("Act_effect"));
		Play.Wait(0.6f);
		Assert.False(Play.Shown("Act_effect"));
		// A second press with no dragon item left gives DrangonNumber 1. A third press, with the
		// item restored and 50 gold, spends neither the item nor the gold.
		Play.Click("Skill_dragon");
		Assert.Equal(1, MainUi.DrangonNumber);
		MainInfro.dargon_number = 1;
		MainInfro.GoldNumber = 50;
		Play.Click("Skill_dragon");
		Assert.Equal(50, MainInfro.GoldNumber);
		Assert.Equal(1, MainInfro.dargon_number);

		Play.Click("Skill_defen");
		Assert.Equal(3, MainUi.isDefan);
		Assert.Equal(0, Play.Saved(MainValue.PREDEFEN));
		Play.Click("Skill_dart");
		Assert.Equal(3, MainUi.DartCount);
		Assert.Equal(0, Play.Saved(MainValue.PRESKILLBAN));

		MainUi.Hp = 5;
		// Each health item adds 2 Hp up to a cap of 10, so 5 becomes 7 and 9 becomes 10, not 11.
		Play.Click("Skill_hp");
		Assert.Equal(7, MainUi.Hp);
		MainUi.Hp = 9;
		Play.Click("Skill_hp");
		Assert.Equal(10, MainUi.Hp);
		Assert.Equal(0, Play.Saved(MainValue.PREHPADD));
	}

	[Fact]
	public void TheInGameGiftAndCrystalPanelsPauseAskTheBillingAndClose()
	{
		Play.Menu();
		Play.Stage(0);
		Play.Click("Bu_fight_gift");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Shown("fight_gift_ctrl"));
		Assert.Equal(9999f, Play.At("GameUiPanel").y);
		Play.Key(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("fight_gift_ctrl_btn_receive");
		Assert.True(Play.Logged("DoBilling 010"));
		Play.Click("fight_gift_ctrl_btn_close");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector3(1172f, -220f, 0), Play.At("GameUiPanel"));

		Play.Click("Bu_Cry_Add");
		Assert.True(Play.Shown("shuijing_ctrl_02"));
		Assert.Equal(0f, Time.timeScale);
		Play.Click("shuijing_ctrl_02_btn_receive");
		Assert.True(Play.Logged("DoBilling 012"));
		Play.Click("shuijing_ctrl_02_btn_close");
		Assert.False(Play.Shown("shuijing_ctrl_02"));
	}

	[Fact]
	public void MainUiCountsTheScoreUpAddsMpAndHitsAndTimesCombosAndTheHurtShake()
	{
		Play.Menu();
		Play.Stage(0);
		MainUi.Scour = 1234;
		Play.Wait(5f);
		Assert.Equal("1234", Play.Text("meter"));

		MainInfro.MpAddLv = 20;
		MainUi.Scour = 0;
		// With MpAddLv 20 and a score of 0, adding 10 MP gives 12 MP and a score of 31. MP then
		// stays capped at 100 and floored at 0.
		MainUi.addMp(10);
		Assert.Equal(12f, MainUi.MP, 3);
		Assert.Equal(31, MainUi.Scour);
		MainUi.MP = 100;
		MainUi.addMp(10);
		Assert.Equal(100f, MainUi.MP);
		MainUi.MP = 0;
		MainUi.addMp(-5);
		Assert.Equal(0f, MainUi.MP);

		MainUi.addHit();
		Assert.Equal(0, MainUi.HitCount);
		MainUi.isCom = true;
		MainUi.comtime = 5;
		MainUi.addHit();
		MainUi.addMp(10);
		Assert.Equal(1, MainUi.HitCount);
		Assert.Equal(3.8f, MainUi.comtime, 3);
		Assert.Equal(6f, MainUi.PowerP, 3);
		// From a comtime of 9.5, the combo ends within 0.6 s. HitCount is still 1 at 0.6 + 4.8 =
		// 5.4 s and is 0 by 5.7 s.
		MainUi.comtime = 9.5f;
		Play.Wait(0.6f);
		Assert.False(MainUi.isCom);
		Play.Wait(4.8f);
		Assert.Equal(1, MainUi.HitCount);
		Play.Wait(0.3f);
		Assert.Equal(0, MainUi.HitCount);

		// A -2 Hp change with hurtime 0 moves the camera to y 0.05 on the next frame and shows a
		// "-2Hp" label. After 0.3 s the camera is back at 0 and hurtime is -1.
		MainUi.hpchange = -2;
		MainUi.hurtime = 0;
		Host.Frame();
		Assert.Equal(0.05f, Camera().y, 3);
		Assert.Equal("-2Hp", Play.Text("AnimoLabel(Clone)"));
		Play.Wait(0.3f);
		Assert.Equal(0f, Camera().y);
		Assert.Equal(-1f, MainUi.hurtime);
	}
}
