/*
 * Checks the billing flow. On the default channel every purchase is answered at once as unpaid
 * ("001|0" in the log). Setting CmBillingAndroid.Instance.paid makes purchases succeed. Setting
 * IAPTools.quDaoID to a phone channel routes the request through logged Android calls that get no
 * answer. Goods are checked in PlayerPrefs keys and MainInfro statics.
 */
using System;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	[Fact]
	public void AnUnpaidAnswerClearsThePurchaseAndShowsTheFailedPanelForThreeSeconds()
	{
		Play.Menu();
		Play.Click("Bu_cry_2");
		Assert.True(Play.Logged("BillingResult=001|0"));
		// An unpaid answer releases the buying lock and grants nothing.
		Assert.False(IAPTools.isNowBuying);
		Assert.Equal(0, MainInfro.CryNumber);
		GameObject failed = Play.Find("Panel_jifei_not_succeed(Clone)");
		// The failed panel is cloned under UI Root.
		Assert.Equal("UI Root", failed.transform.parent.name);
		Play.Wait(2.8f);
		Assert.NotNull(Play.Find("Panel_jifei_not_succeed(Clone)"));
		// It is still there at 2.8 s and gone by 3.1 s, so it lives about three seconds.
		Play.Wait(0.3f);
		Assert.Null(Play.Find("Panel_jifei_not_succeed(Clone)"));
	}

	[Fact]
	public void OnThePhoneChannelsNoAnswerComesASecondBuyIsIgnoredAndItFailsAfterTwentyFiveSeconds()
	{
		Play.Menu();
		IAPTools.quDaoID = IAPTools.QD_DADOU;
		Play.Click("Bu_cry_2");
		Assert.True(Play.Logged("Android currentActivity.runOnUiThread(runnable)"));
		// On this channel the request goes to the Java side with the channel's paycode. No answer
		// comes back, so isNowBuying stays set.
		Assert.True(Play.Logged("Android com.hz.run.U3dSMSChinaMobileActivity.DoMMBilling(YOUR_MM_PAYCODE_01, 1, IAPObj, OnBillingResult)"));
		Assert.True(IAPTools.isNowBuying);
		Play.Click("Bu_cry_4");
		// The second buy is ignored while the first is pending, so nowBuyItemOrder does not change
		// to the Bu_cry_4 item.
		Assert.Equal(0, IAPTools.nowBuyItemOrder);
		Play.Wait(24.5f);
		Assert.Null(Play.Find("Panel_jifei_not_succeed(Clone)"));
		// The pending purchase times out between 24.5 and 25.1 s; that clears the lock and shows
		// the failed panel.
		Play.Wait(0.6f);
		Assert.False(IAPTools.isNowBuying);
		Assert.NotNull(Play.Find("Panel_jifei_not_succeed(Clone)"));

		// After the timeout a new buy goes out again, this time with the Huawei paycode, which
		// shows that the lock was freed.
		IAPTools.quDaoID = IAPTools.QD_HUAWEI;
		Play.Click("Bu_cry_4");
		Assert.True(Play.Logged("DoMMBilling(HUAWEI_PAYCODE_2, 1, IAPObj, OnBillingResult)"));
		Assert.True(IAPTools.isNowBuying);
	}

	[Fact]
	public void PaidMenuPurchasesGiveTheirGoodsAndTheFirstOneTheFirstReward()
	{
		Play.Menu();
		CmBillingAndroid.Instance.paid = true;
		Play.Click("Bu_cry_2");
		// Bu_cry_2 gives 40 crystals and sets ISFIRST to 1, which makes the first reward
		// claimable.
		Assert.Equal(40, Play.Saved(MainValue.PRECRY));
		Assert.Equal("40", Play.Text("Cry_Number"));
		Assert.Equal(1, Play.Saved(MainValue.ISFIRST));
		Play.Click("Bu_cry_first");
		Assert.Equal(1, MainInfro.defen_number);
		Play.Click("Bu_cry_4");
		// Bu_cry_4 adds 100 crystals: 40 + 100 = 140.
		Assert.Equal(140, MainInfro.CryNumber);

		// Hearts are lowered by hand before each heart purchase so that a refill to 5 can be seen.
		MainInfro.Heart_Number = 1;
		Play.Click("Bu_cry_1");
		Assert.Equal(5, Play.Saved(MainValue.HEART_NUMBER));
		MainInfro.Heart_Number = 1;
		Play.Click("Bu_Heart");
		Play.Click("Heart_full");
		Assert.Equal(5, MainInfro.Heart_Number);
		Assert.False(Play.Shown("panel_HeartAdd"));
		// A paid heart refill closes the heart panel and brings mainpanel back to y 0.
		Assert.Equal(0f, Play.At("mainpanel").y);
		Play.Click("Bu_cry_6");
		Assert.Equal(1, Play.Saved(MainValue.HEART_INFINITE));

		Play.Click("Bu_playswich");
		Play.Click("Main_archer");
		Play.Click("Bu_Buyplay");
		Assert.Equal(1, Play.Saved("acher"));
		// Once the archer is owned, the buy button is hidden.
		Assert.False(Play.Shown("Bu_Buyplay"));
		Play.Click("Main_magic");
		Play.Click("Bu_Buyplay");
		Assert.Equal(1, Play.Saved("magic"));

		Play.Click("Bu_Game_Begin");
		Play.Click("cub1");
		Play.Click("gift_To_Lock_btn_receive");
		Assert.Equal(40, Play.Saved(MainValue.UNLOCKNUM));
		Assert.False(Play.Shown("gift_To_Lock"));
		// The unlock gift sets UNLOCKNUM to 40, so the last button of the chapter, cub9, is open.
		Assert.Equal("bt_task_Open", Play.SpriteName("cub9"));

		Play.Click("Bu_Back_Menu");
		Play.Click("Bu_Back_Menu");
		Play.Click("gift_To_Level_ctrl_btn_receive");
		Assert.Equal(3, Play.Saved(MainValue.PRESKILLBAN));
		// Crystals go from 140 at the Bu_cry_4 check to 190 after the exit-dialog gift.
		Assert.Equal(190, Play.Saved(MainValue.PRECRY));
		Assert.False(Play.Shown("gift_To_Level_ctrl"));
		Assert.Equal(0f, Play.At("mainpanel").y);

		Play.Click("Bu_Crly");
		Play.Click("shuijing_ctrl_btn_receive");
		Assert.Equal(390, Play.Saved(MainValue.PRECRY));
		Assert.False(Play.Shown("shuijing_ctrl"));
		// Taking the exit-dialog gift does not quit the game.
		Assert.False(Host.quit);
	}

	[Fact]
	public void PaidGamePurchasesGiveRevivesTheFightGiftAndCrystals()
	{
		Play.Menu();
		Play.Stage(0);
		CmBillingAndroid.Instance.paid = true;
		Play.Click("Bu_fight_gift");
		Play.Click("fight_gift_ctrl_btn_receive");
		Assert.Equal(2, Play.Saved(MainValue.PREDARGON));
		Assert.False(Play.Shown("fight_gift_ctrl"));
		// After the fight gift is taken, timeScale is 1, so the game is running.
		Assert.Equal(1f, Time.timeScale);

		Play.Click("Bu_Cry_Add");
		Play.Click("shuijing_ctrl_02_btn_receive");
		Assert.Equal(200, Play.Saved(MainValue.PRECRY));
		Assert.False(Play.Shown("shuijing_ctrl_02"));

		MainUi.Hp = 0;
		Play.Wait(0.2f);
		Play.Click("Relife_yes");
		// The first paid revive stores a count of 3 and the second stores 2. The GameOver panel is
		// then hidden.
		Assert.Equal(3, Play.Saved("relife_Num"));
		Play.Click("Relife_yes");
		Assert.Equal(2, Play.Saved("relife_Num"));
		Assert.False(Play.Shown("GameOver"));
	}

	[Fact]
	public void PayMsgCodesGiveTheirRewardsAndBroadcastReceivePay()
	{
		Play.Menu();
		GameObject root = Play.Find("UI Root");
		// PayGame on UI Root grants goods by paycode with no billing call; this code gives 20
		// crystals and sets ISFIRST.
		root.SendMessage("PayGame", "PAYCODE_PLACEHOLDER_01");
		Assert.Equal(20, Play.Saved(MainValue.PRECRY));
		Assert.Equal("20", Play.Text("Cry_Number"));
		Assert.Equal(1, Play.Saved(MainValue.ISFIRST));
		root.SendMessage("PayGame", "PAYCODE_PLACEHOLDER_04");
		Assert.Equal(1, Play.Saved(MainValue.HEART_INFINITE));
		root.SendMessage("PayGame", "PAYCODE_PLACEHOLDER_07");
		Assert.Equal(1, Play.Saved("acher"));
		root.SendMessage("PayGame", "PAYCODE_PLACEHOLDER_05");
		Assert.Equal(1, Play.Saved(MainValue.SHENGCUNLOCK));
		root.SendMessage("PayGame", "PAYCODE_PLACEHOLDER_14");
		Assert.Equal(40, Play.Saved(MainValue.UNLOCKNUM));
		// PayGame2 takes a short code instead: "4" adds 50 crystals (20 to 70), and "magic"
		// unlocks that hero.
		root.SendMessage("PayGame2", "4");
		Assert.Equal(70, Play.Saved(MainValue.PRECRY));
		root.SendMessage("PayGame2", "magic");
		Assert.Equal(1, Play.Saved("magic"));
	}
}
