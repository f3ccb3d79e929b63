using System;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartPanelLoadsTableAndSaveThenFadesInTheLogo()
	{
		PlayerData.Data.currentWeapenID = 42;
		PlayerData.Save();
		UnityEngine.Object.Instantiate(Resources.Load<GameObject>("main"));
		Engine.Step(1 / 30f);
		Assert.Equal("第 1 幕", Text("leveltext"));
		Assert.Equal(0f, Get<CanvasGroup>("logo").alpha);
		Engine.Click("startbtn");
		Run(1);
		Assert.NotNull(Obj("startp(Clone)"));
		Run(2);
		Assert.Equal(1f, Get<CanvasGroup>("logo").alpha);
		// The saved id 42 is not kept: weapon 0 ends up selected and is the only one owned.
		Assert.Equal(0, ConstData.s_weapen.weaponid);
		Assert.Equal(new[] { 0 }, PlayerData.Data.weapons);
		Assert.True(PlayerPrefs.HasKey("_player_data"));
		Assert.Equal(4, datame.fightfinal);
		Assert.Equal(1000, Get<statusbtns>("statusbtn3").myprice);
		Assert.Null(Obj("debugpanel"));
	}

	static string Text(string parent, string child) { return Child(parent, child).GetComponent<UnityEngine.UI.Text>().text; }

	static void OpenShop()
	{
		Engine.Click("shopbtn");
		Engine.Step(1 / 30f);
	}

	[Fact]
	public void ShopShowsStatesBuysAndSelectsWeapons()
	{
		Boot();
		PlayerData.Data.totalcoin = 2500;
		OpenShop();
		// Opening the shop moves the bank button from 480 to 3480, 3000 up; closing the shop
		// returns it to 480.
		Assert.Equal(3480f, Obj("coinbankerbtn").transform.position.y);
		Assert.True(Child("shopbtn0", "useing").activeSelf);
		Assert.Equal("明日登录可得", Text("shopbtn1", "present"));
		Assert.Equal("6日后登录可得", Text("shopbtn2", "present"));
		Assert.Equal("1999", Text("shopbtn3", "price"));
		Assert.Equal("3", Text("shopbtn4", "hp0"));
		Engine.Click("shopbtn3");
		Assert.Equal(3, PlayerData.Data.currentWeapenID);
		Assert.Equal(3, ConstData.s_weapen.weaponid);
		// 2500 - 1999 = 501, so the price of weapon 3 is deducted once.
		Assert.Equal(501, PlayerData.Data.totalcoin);
		Assert.Equal("501", Text("diamondtext"));
		Assert.True(Child("shopbtn3", "useing").activeSelf);
		Assert.True(Child("shopbtn0", "touse").activeSelf);
		Engine.Click("shopbtn0");
		Assert.Equal(0, PlayerData.Data.currentWeapenID);
		Assert.True(Child("shopbtn3", "touse").activeSelf);
		Engine.Click("shopback");
		Engine.Step(1 / 30f);
		Assert.Null(Obj("shoppanel(Clone)"));
		Assert.Equal(480f, Obj("coinbankerbtn").transform.position.y);
	}

	[Fact]
	public void AWeaponThePlayerCannotAffordStaysUnbought()
	{
		Boot();
		PlayerData.Data.totalcoin = 9998;
		OpenShop();
		Engine.Click("shopbtn4");
		Assert.False(PlayerData.Data.HaveWeapon(4));
		Assert.Equal(9998, PlayerData.Data.totalcoin);
		Assert.True(Child("shopbtn4", "price").activeSelf);
	}

	[Fact]
	public void LoginGiftsCountDaysFromTheFirstDaysMidnight()
	{
		// A time one minute before today's midnight falls on the previous day, so one login day
		// counts.
		PlayerData.Data.nowdate = DateTime.Today.AddMinutes(-1).ToString();
		PlayerData.Save();
		Boot();
		OpenShop();
		Assert.Equal(1, datame.nowdate2);
		Assert.True(PlayerData.Data.HaveWeapon(1));
		Assert.True(Child("shopbtn1", "touse").activeSelf);
		// The countdown for gift 2 drops from 6 days to 5 after one counted day.
		Assert.Equal("5日后登录可得", Text("shopbtn2", "present"));
	}

	[Fact]
	public void UpgradesPayRaiseTheLevelAndThePrice()
	{
		PlayerPrefs.SetInt("fightcoinlv", 3);
		PlayerData.Data.totalcoin = 1100;
		Boot();
		Assert.Equal(12, datame.fightfinal);
		Assert.Equal("12", Text("statusbtn3", "title"));
		Assert.Equal("1300", Text("statusbtn3", "price"));
		// 1100 is below the 1300 price, so this click must leave the level at 3.
		Engine.Click("statusbtn3");
		Assert.Equal(3, datame.fightcoinlv);
		Engine.Click("statusbtn1");
		// 1100 - 1000 = 100: the attack upgrade costs 1000, and its next price shows as 1150.
		Assert.Equal(100, PlayerData.Data.totalcoin);
		Assert.Equal("100", Text("diamondtext"));
		Assert.Equal(2, PlayerPrefs.GetInt("atklv"));
		Assert.Equal("2", Text("statusbtn1", "title"));
		Assert.Equal("1150", Text("statusbtn1", "price"));
		Assert.Equal("", Get<Animation>("statusbtn1").playing);
		Engine.Click("startbtn");
		Run(0.5f);
		Assert.Equal("3", Text("atkshow"));
	}

	[Fact]
	public void CoinBankPaysForTimeAwayUpToItsCapAndIsCollected()
	{
		PlayerPrefs.SetInt("coinbanker", 5);
		PlayerPrefs.SetString("coinbankertimer", DateTime.Now.AddSeconds(-100).ToString());
		Boot();
		// 5 stored plus 10 earned over 100 seconds away gives 15.
		Assert.Equal("15", Text("coinbankertxt"));
		Engine.Click("coinbankerbtn");
		Assert.Equal(15, PlayerData.Data.totalcoin);
		Assert.Equal("15", Text("diamondtext"));
		Assert.Equal("0", Text("coinbankertxt"));
		Obj("coinbankerbtn").SendMessage("addcoin");
		Assert.Equal(1, PlayerPrefs.GetInt("coinbanker"));
		// Two days away must stop at the cap of 500.
		PlayerPrefs.SetString("coinbankertimer", DateTime.Now.AddDays(-2).ToString());
		Engine.Reset();
		Boot();
		Assert.Equal(500, datame.coinbanker);
	}

	[Fact]
	public void DebugPanelEditsValuesAndCleansTheSave()
	{
		ConstData.debug = true;
		Boot();
		Assert.Null(Obj("panel"));
		Engine.Click("debugbtn");
		Engine.Step(1 / 30f);
		var list = Obj("list").transform;
		Assert.Equal(16, list.childCount);
		var life = list.GetChild(0).GetComponent<debug_property>();
		Assert.Equal("life", life.m_text.text);
		life.m_input.text = "7";
		Engine.Click("ok");
		Assert.Equal(7, datame.life);
		Engine.Click("cleanbtn");
		Assert.False(PlayerPrefs.HasKey("_player_data"));
	}

	[Fact]
	public void SoundsTakeTheFiveSourcesInTurn()
	{
		Boot();
		// Six clips over five sources: the sixth wraps back to s0, and s1 keeps the first
		// "taigoku".
		foreach (var clip in new[] { "throw", "taigoku", "taigoku", "taigoku", "taigoku", "sanmisan" })
			Obj("soundcontroller").SendMessage("playaudio", clip);
		Assert.Equal("sanmisan", Get<AudioSource>("s0").clip.name);
		Assert.Equal("taigoku", Get<AudioSource>("s1").clip.name);
		Assert.True(Get<AudioSource>("s4").isPlaying);
	}
}
