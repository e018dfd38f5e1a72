/*
 * Checks item buys, the trade of crystals for gold, the first reward, skill upgrades, hero choice,
 * sound toggles and the heart timer. Most tests start from Play.Menu, which leaves 200 gold and 0
 * crystals. State is set directly on MainInfro statics and read back from labels and PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ItemsCostGoldOrCrystalsAndTooFewCrystalsOpenTheCrystalPanel()
	{
		Play.Menu();
		Play.Click("Bu_SkillBan");
		Assert.Equal("1", Play.Text("Skillban_Number"));
		// Bu_SkillBan costs 100 gold (200 to 100) and shows a floating "-100" label that is gone
		// after about a second.
		Assert.Equal("100", Play.Text("Gold_Number"));
		Assert.Equal(1, Play.Saved(MainValue.PRESKILLBAN));
		Assert.Equal(100, Play.Saved(MainValue.PREGOLD));
		Assert.Equal("-100", Play.Text("AnimoLabel(Clone)"));
		Play.Wait(1.1f);
		Assert.Null(Play.Find("AnimoLabel(Clone)"));

		Play.Click("Bu_Defen");
		Assert.Equal("0", Play.Text("Defen_Number"));
		// Bu_Defen costs crystals. With none, nothing is bought, and the crystal panel opens with
		// mainpanel lifted to y 6000.
		Assert.True(Play.Shown("shuijing_ctrl"));
		Assert.Equal(6000f, Play.At("mainpanel").y);
		Play.Click("shuijing_ctrl_btn_close");
		Assert.False(Play.Shown("shuijing_ctrl"));
		Assert.Equal(0f, Play.At("mainpanel").y);
	}

	[Fact]
	public void ItemRulesCapAtNinetyNineAndTradeCrystalsForGoldWhenGoldIsShort()
	{
		Play.Menu();
		MainInfro.CryNumber = 12;
		Play.Click("Bu_hpadd");
		Assert.Equal(1, MainInfro.hpadd_number);
		// Bu_hpadd costs 5 crystals: 12 to 7, saved at once.
		Assert.Equal(7, MainInfro.CryNumber);
		Assert.Equal(7, Play.Saved(MainValue.PRECRY));

		MainInfro.dargon_number = 99;
		Play.Click("Bu_Dragon");
		// At 99 an item is capped. No gold or crystals are taken and no crystal panel opens, even
		// though crystals are short, so the cap is checked first.
		Assert.Equal(99, MainInfro.dargon_number);
		Assert.Equal(200, MainInfro.GoldNumber);
		MainInfro.defen_number = 99;
		MainInfro.hpadd_number = 99;
		Play.Click("Bu_Defen");
		Play.Click("Bu_hpadd");
		Assert.Equal(99, MainInfro.defen_number);
		Assert.Equal(99, MainInfro.hpadd_number);
		Assert.Equal(7, Play.Saved(MainValue.PRECRY));
		Assert.False(Play.Shown("shuijing_ctrl"));

		MainInfro.GoldNumber = 50;
		MainInfro.CryNumber = 10;
		Play.Click("Bu_SkillBan");
		Assert.Equal(0, MainInfro.skillban_number);
		// With 50 gold against a 100 gold price, all 10 crystals are traded for 1000 gold (50 to
		// 1050), but the item itself is not bought.
		Assert.Equal(1050, MainInfro.GoldNumber);
		Assert.Equal(0, MainInfro.CryNumber);
		Assert.Equal(1050, Play.Saved(MainValue.PREGOLD));

		MainInfro.GoldNumber = 50;
		Play.Click("Bu_SkillBan");
		// With no crystals left to trade, gold stays at 50 and the crystal panel opens.
		Assert.Equal(50, MainInfro.GoldNumber);
		Assert.True(Play.Shown("shuijing_ctrl"));
	}

	[Fact]
	public void GoldBuysCrystalsAndTheFirstRewardPaysOutOnlyAfterAPurchase()
	{
		Play.Menu();
		Play.Click("Bu_cry_1000");
		// Bu_cry_1000 does nothing with only 200 gold. With exactly 1000 it takes all of it for 10
		// crystals.
		Assert.Equal(200, MainInfro.GoldNumber);
		Assert.Equal(0, MainInfro.CryNumber);
		MainInfro.GoldNumber = 1000;
		Play.Click("Bu_cry_1000");
		Assert.Equal(0, MainInfro.GoldNumber);
		Assert.Equal("10", Play.Text("Cry_Number"));
		Assert.Equal(10, Play.Saved(MainValue.PRECRY));

		Play.Click("Bu_cry_first");
		// While isFirst is 0, the first reward pays nothing.
		Assert.Equal(0, MainInfro.defen_number);
		MainInfro.isFirst = 1;
		Play.Click("Bu_cry_first");
		Play.Click("Bu_cry_first");
		// After two clicks with isFirst at 1, the four item counts add up to 4. ISFIRST moves to
		// 2, so the second click pays nothing and the label turns gray.
		Assert.Equal(1, MainInfro.defen_number + MainInfro.skillban_number + MainInfro.dargon_number + MainInfro.hpadd_number - 3);
		Assert.Equal(2, Play.Saved(MainValue.ISFIRST));
		Assert.Equal(Color.gray, Play.Get<UILabel>("First_Label").color);
	}

	[Fact]
	public void SkillsRiseWithGoldAndOpenThePayPanelWithout()
	{
		Play.Menu();
		Play.Click("Bu_lvup_info");
		Play.Wait(0.1f);
		Assert.Equal("1500", Play.Text("Sk_Act_gold"));
		Assert.Equal("1/3", Play.Text("Sk_Act_lv"));
		Assert.Equal("100", Play.Text("Sk_Def_gold"));
		Assert.Equal("1/12", Play.Text("Sk_Def_lv"));

		Play.Click("Sk_Def");
		// Clicks are spaced by 0.1 s waits before the skill labels are read again.
		Play.Wait(0.1f);
		Assert.Equal(1, Play.Saved(MainValue.PREDEF));
		Assert.Equal(100, Play.Saved(MainValue.PREGOLD));
		Assert.Equal("2/12", Play.Text("Sk_Def_lv"));
		// Defense level 1 costs 100 gold (200 to 100), and the next level is shown at 130.
		Assert.Equal("130", Play.Text("Sk_Def_gold"));
		Assert.Equal("2", Play.Text("Skill_def"));

		Play.Click("Sk_Act");
		// Attack at 1500 gold with only 100 opens PayPanel instead of buying.
		Assert.True(Play.Shown("PayPanel"));
		Play.Click("Bu_Pay_close");
		Assert.False(Play.Shown("PayPanel"));
		Play.Click("Bu_TopUp");
		Assert.True(Play.Shown("PayPanel"));
		Play.Click("Bu_Pay");
		Assert.False(Play.Shown("PayPanel"));

		MainInfro.GoldNumber = 5000;
		Play.Click("Sk_Act");
		// With 5000 gold the first attack level costs 1500 (3500 left).
		Assert.Equal(3500, Play.Saved(MainValue.PREGOLD));
		Play.Wait(0.1f);
		Play.Click("Sk_Act");
		Play.Wait(0.1f);
		Play.Click("Sk_Act");
		Assert.Equal(2, MainInfro.AtkLv);
		// The second level costs 3000 (3500 to 500). The third click at 3/3 buys nothing, and
		// AtkLv ends at 2.
		Assert.Equal(500, MainInfro.GoldNumber);
		Assert.Equal("3/3", Play.Text("Sk_Act_lv"));

		MainInfro.GoldNumber = 100000;
		Play.Wait(0.1f);
		Play.Click("Sk_MaxHp");
		Assert.Equal(12f, MainInfro.HPMAX);
		Assert.Equal(12f, PlayerPrefs.GetFloat(MainValue.PREHP));
		Play.Click("Sk_MpAdd");
		Play.Restart();
		// Both upgrades survive Restart: MpAddLv is 1 and 200 gold in total was spent on HP and
		// MP.
		Assert.Equal(1f, MainInfro.MpAddLv);
		Assert.Equal(99800, MainInfro.GoldNumber);
	}

	[Fact]
	public void HeroChoiceSwitchesTheHeroAndLockedHeroesAskTheBilling()
	{
		Play.Menu();
		Play.Click("Bu_playswich");
		Play.Click("Main_archer");
		Assert.Equal("弓箭手", Play.Text("play_name_main"));
		Assert.Equal(Color.white, Play.Get<UISprite>("Main_archer_bg").color);
		// The archer is locked, so its first level star is black and the buy button shows.
		Assert.Equal(Color.black, Play.Get<UISprite>("Lv_star1").color);
		Assert.Equal("archer", Play.SpriteName("Play_Image"));
		// The chosen hero is saved under the spelling "acher".
		Assert.Equal("acher", PlayerPrefs.GetString(MainValue.PREPLAY));
		Assert.True(Play.Shown("Bu_Buyplay"));
		Play.Click("Bu_Buyplay");
		// An unpaid hero buy logs billing code 005 and leaves LV_ACHER at 0.
		Assert.True(Play.Logged("DoBilling 005"));
		Assert.Equal(0, MainInfro.LV_ACHER);

		Play.Click("Bu_main_left");
		// The arrows cycle through the heroes: left from the archer gives the magic hero, and
		// right twice from there gives the warrior.
		Assert.Equal("magic", MainInfro.whatPlayer);
		Play.Click("Bu_main_right");
		Play.Click("Bu_main_right");
		Assert.Equal("warrior", MainInfro.whatPlayer);
		Assert.Equal(Color.white, Play.Get<UISprite>("Lv_star1").color);
		Assert.False(Play.Shown("Bu_Buyplay"));
		Play.Click("Main_warrior");
		// Clicking the warrior card while on the warrior selects the magic hero and saves it.
		Assert.Equal("magic", MainInfro.whatPlayer);
		Assert.Equal("magic", PlayerPrefs.GetString(MainValue.PREPLAY));

		Play.Click("Bu_music");
		Assert.Equal("music_p", Play.SpriteName("Bu_music_bg"));
		Assert.False(MainInfro.isMusic);
		Play.Click("Bu_yinxiao");
		Assert.Equal("yinxiao_p", Play.SpriteName("Bu_yinxiao_bg"));
		Assert.False(MainInfro.isYinxiao);
	}

	[Fact]
	public void HeartsCountDownFromFifteenMinutesAndAreAddedWhileClosed()
	{
		Play.Install();
		// now is whole seconds from DateTime ticks, the same unit as the stored heart time.
		int now = (int)(DateTime.Now.Ticks / 10000000L);
		PlayerPrefs.SetInt(MainValue.HEART_NUMBER, 2);
		// One heart is regained every 900 s. A stamp 1000 s old adds one heart (2 to 3) and leaves
		// 800 s, shown as 13:20 or, when timing drifts, 14:xx.
		PlayerPrefs.SetInt(MainValue.TIME_HEART, now - 1000);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.Equal(3, MainInfro.Heart_Number);
		Assert.Equal(Color.white, Play.Get<UISprite>("Top_Heart3").color);
		Assert.Equal(Color.black, Play.Get<UISprite>("Top_Heart4").color);
		Assert.Matches("^1[34]:[0-5][0-9]$", Play.Text("Heart_Number"));
		Play.Restart();
		// The added heart is saved, so a restart still reads 3.
		Assert.Equal(3, MainInfro.Heart_Number);

		PlayerPrefs.SetInt(MainValue.HEART_NUMBER, 4);
		// A stamp 2 s ahead shows 00:00 or 00:01. Within 3 s the hearts reach 5, which is saved
		// and shown as "max".
		PlayerPrefs.SetInt(MainValue.TIME_HEART, now + 2);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.Matches("^00:0[01]$", Play.Text("Heart_Number"));
		Play.Wait(3f);
		Assert.Equal(5, MainInfro.Heart_Number);
		Assert.Equal(5, Play.Saved(MainValue.HEART_NUMBER));
		Assert.Equal("max", Play.Text("Heart_Number"));

		PlayerPrefs.SetInt(MainValue.HEART_INFINITE, 1);
		Play.Restart();
		Play.Click("Bu_Begin");
		Play.Wait(0.1f);
		Assert.Equal("无限", Play.Text("Heart_Number"));
		Play.Click("Bu_Heart");
		// With infinite hearts the label shows 无限, and Bu_Heart does not open the heart panel.
		Assert.False(Play.Shown("panel_HeartAdd"));
	}

	[Fact]
	public void TheHeartPanelAsksTheBillingAndBringsTheMenuBackOnClose()
	{
		Play.Menu();
		MainInfro.Heart_Number = 2;
		Play.Click("Bu_Heart");
		Assert.True(Play.Shown("panel_HeartAdd"));
		Assert.Equal(6000f, Play.At("mainpanel").y);
		Play.Click("Heart_full");
		Assert.True(Play.Logged("DoBilling 003"));
		Play.Click("Heart_infinite");
		Assert.True(Play.Logged("DoBilling 004"));
		// Both heart buys log their billing codes (003 and 004) and, being unpaid, change neither
		// the heart count nor the infinite flag.
		Assert.Equal(2, MainInfro.Heart_Number);
		Assert.Equal(0, MainInfro.is_Heart_infinite);
		Play.Click("Heart_close");
		Assert.False(Play.Shown("panel_HeartAdd"));
		Assert.Equal(0f, Play.At("mainpanel").y);
	}
}
