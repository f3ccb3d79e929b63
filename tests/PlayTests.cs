using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	static Vector2[] Board(string name = "apple(Clone)")
	{
		var things = Obj("things").transform;
		return Enumerable.Range(0, things.childCount).Select(things.GetChild).Where(t => t.name == name)
			.Select(t => ((RectTransform)t).anchoredPosition).ToArray();
	}

	static int Weapons() { return Obj("arroot").transform.childCount; }

	[Fact]
	public void StartingALevelSlidesInTheBoardFromTheLevelFile()
	{
		Boot();
		Engine.Click("startbtn");
		Run(0.5f);
		Assert.Null(Obj("startp(Clone)"));
		Assert.Equal(3, datame.targetkillnum);
		Assert.True(Board()[0].x > 510);
		Run(1);
		Assert.Equal(new[] { new Vector2(510, 0), new Vector2(690, 0), new Vector2(870, 0) }, Board());
		Assert.Equal("2", Text("lifeshow"));
		Assert.Equal("2", Text("atkshow"));
		Assert.True(Obj("teach0").activeSelf);
		Assert.Equal(3480f, Obj("coinbankerbtn").transform.position.y);
	}

	[Fact]
	public void AimingShowsTheArcAndLettingGoThrowsTheWeapon()
	{
		Play();
		Engine.PointerDown(0, 0);
		Assert.NotNull(Obj("touchpoint"));
		Assert.NotNull(Obj("held0"));
		Assert.Equal(1, Get<Animator>("neko").GetInteger("state"));
		Engine.Drag(-300, -300);
		var dot = Get<RectTransform>("aim0").anchoredPosition;
		Assert.Equal(-505.2f, dot.x, 1);
		Assert.Equal(-187.6f, dot.y, 1);
		Engine.PointerExit(-300, -300);
		Assert.Null(Obj("touchpoint"));
		Assert.Null(Obj("aim0"));
		Assert.Null(Obj("held0"));
		Assert.Equal(0, Get<Animator>("neko").GetInteger("state"));
		Engine.PointerUp(-300, -300);
		Assert.Equal(1, Weapons());
		Assert.Equal("forbid", Get<Animation>("forbid").playing);
		Assert.Equal(2, Get<Animator>("neko").GetInteger("state"));
		Assert.Equal("throw", Get<AudioSource>("s1").clip.name);
	}

	[Fact]
	public void DragsRightOfTheStartTooShortOrNearVerticalThrowNothing()
	{
		Play();
		foreach (var (x, y) in new[] { (100f, -300f), (-20f, -20f), (-5f, -300f) })
		{
			Engine.PointerDown(0, 0);
			Engine.Drag(x, y);
			Assert.Null(Obj("aim0"));
			Engine.PointerUp(x, y);
			Assert.Equal(0, Weapons());
			Assert.Equal(0, Get<touchfunc>("touch").aimphase);
			Assert.Equal(0, Get<Animator>("neko").GetInteger("state"));
		}
	}

	[Fact]
	public void AHitKillsTheEnemyScoresAndSlowsTime()
	{
		Play();
		Engine.PointerDown(0, 0);
		Engine.PointerUp(-300, -300);
		for (int i = 0; i < 60 && datame.killnum == 0; i++) Engine.Step(1 / 30f);
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(Get<shakecamera>("gamep(Clone)").shakeSwitch);
		Assert.Equal("4", Text("scoretext"));
		Assert.Equal("1", Text("combo"));
		Assert.Equal("0", Text("life"));
		Assert.Equal("ghostdie", Obj("apple(Clone)").GetComponent<Animation>().playing);
		Assert.NotNull(Obj("bladeeff(Clone)"));
		Assert.NotNull(Obj("coineff(Clone)"));
		Run(1.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("8", Text("scoretext"));
		Assert.Equal("2", Text("combo"));
		Assert.Single(Board());
	}

	[Fact]
	public void AShieldedEnemyBlocksWhileClosed()
	{
		Play();
		var enemy = Place("apple", 0, 100);
		enemy.SendMessage("setlife", 5);
		enemy.SendMessage("setshield", false);
		Assert.True(enemy.transform.GetChild(1).gameObject.activeSelf);
		Throw(seconds: 0.6f);
		Assert.Equal(5, enemy.GetComponent<beblade>().life);
		Assert.NotNull(Obj("blockeff(Clone)"));
		Run(2.5f);
		Assert.False(enemy.transform.GetChild(1).gameObject.activeSelf);
		Throw(seconds: 0.6f);
		Assert.Equal(3, enemy.GetComponent<beblade>().life);
	}

	[Fact]
	public void ARedirectorRestartsTheFlightAndIsUsedUp()
	{
		// Runs until the turn is over and the next throw can start.
		void Ready() { for (int i = 0; i < 300 && Get<touchfunc>("touch").aimphase != 0; i++) Engine.Step(1 / 30f); }
		Play();
		var mover = Place("moveme", 0, 100);
		mover.SendMessage("resetforce", 3);
		Throw(seconds: 0.6f);
		Assert.Null(Obj("moveme(Clone)"));
		Assert.InRange(Obj("arroot").transform.GetChild(0).position.x, -80f, 0f);
		Assert.Equal("throw", Get<AudioSource>("s2").clip.name);
		Ready();
		Place("moveme", 0, 100).SendMessage("resetforce", 6);
		Throw(seconds: 0);
		for (int i = 0; i < 30 && Obj("moveme(Clone)") != null; i++) Engine.Step(1 / 30f);
		var weapon = (RectTransform)Obj("arroot").transform.GetChild(0);
		var from = weapon.anchoredPosition;
		Engine.Step(1 / 30f);
		var way = weapon.anchoredPosition - from;
		Assert.InRange(Math.Atan2(way.y, way.x) * 180 / Math.PI, -136, -134);
		Ready();
		var shielded = Place("moveme", 0, 100);
		shielded.SendMessage("resetforce", 3);
		shielded.SendMessage("setshield");
		Throw(seconds: 0.6f);
		Assert.NotNull(Obj("moveme(Clone)"));
		Assert.InRange(Obj("arroot").transform.GetChild(0).position.x, -80f, 0f);
		// Left and down are as fast as right and up.
		var f = shielded.GetComponent<forceme>();
		f.resetforce(1);
		var right = f.force1;
		f.resetforce(5);
		Assert.Equal(-right.x, f.force1.x);
		f.resetforce(3);
		var up = f.force1;
		f.resetforce(7);
		Assert.Equal(-up.y, f.force1.y);
	}

	[Fact]
	public void PickupsRaiseAttackAndLifeAndScaleTheWeapon()
	{
		Play();
		Place("atkup", -380, -86);
		Place("hpup", -300, -34);
		Place("tobig", 0, 97);
		Place("crownup", 300, 116);
		Throw(seconds: 0.4f);
		Assert.Equal("3", Text("atkshow"));
		Assert.Equal("3", Text("lifeshow"));
		Assert.Equal("", Get<Animation>("lifeshow").playing);
		Run(0.2f);
		Assert.Equal(1.5f, Obj("arroot").transform.GetChild(0).localScale.x);
		Run(0.3f);
		Assert.Equal("999", Text("atkshow"));
	}

	[Fact]
	public void APlusItemLaunchesAnotherWeaponThatTheTurnWaitsFor()
	{
		Play();
		var plus = Place("katanaplus", 0, 100);
		plus.SendMessage("initdirection", 3);
		Throw(seconds: 0.6f);
		Assert.Equal(2, Weapons());
		Assert.Equal(1, datame.paraweaponnum);
		Assert.Null(Obj("katanaplus(Clone)"));
		var touch = Get<touchfunc>("touch");
		while (Weapons() == 2) Engine.Step(1 / 30f);
		Assert.Equal(1, touch.resetnum);
		Assert.False(touch.timerbtn);
		while (Weapons() == 1) Engine.Step(1 / 30f);
		Assert.True(touch.timerbtn);
	}

	[Fact]
	public void TurnEndBringsANewColumnMovesTheBoardAndResetsAttack()
	{
		PlayerPrefs.SetInt("levelnum", 15);
		Play();
		Assert.Equal(8, datame.targetkillnum);
		Assert.True(Obj("teach6").activeSelf);
		datame.atk = 7;
		Throw(-60, -60);
		Assert.Null(Obj("teach6"));
		Assert.Equal("2", Text("atkshow"));
		Assert.Contains(new Vector2(860, -150), Board("atkup(Clone)"));
		Assert.Equal(new Vector2(330, -300), Board()[0]);
	}

	[Fact]
	public void ThrowsThatKillAllEnemiesWinAndSaveTheLevel()
	{
		Play();
		Throw();
		Throw();
		Assert.Null(Obj("gamep(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelnum"));
		Assert.Equal("12", Text("coins"));
		Assert.Equal("12", Text("score"));
		Assert.Equal(12, PlayerData.Data.totalcoin);
		Assert.Equal("12", Text("diamondtext"));
		Engine.Click("pausemenu");
		Run(0.1f);
		Assert.Null(Obj("winp(Clone)"));
		Assert.Equal("第 2 幕", Text("leveltext"));
		Assert.Equal(480f, Obj("coinbankerbtn").transform.position.y);
		Run(3);
		Engine.Click("startbtn");
		Run(1.5f);
		Assert.All(Enumerable.Range(0, 7), i => Assert.Null(Obj("teach" + i)));
	}

	[Fact]
	public void AnEnemyReachingTheLineCostsLifeAndCanWinTheLevel()
	{
		Play();
		datame.life = 10;
		datame.targetkillnum = 1;
		for (int i = 0; i < 6; i++) Throw(-60, -60);
		Assert.Equal(8, datame.life);
		Assert.NotNull(Obj("winp(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelnum"));
	}

	[Fact]
	public void OnlyTheExactKillCountWins()
	{
		Play();
		datame.targetkillnum = 1;
		Throw();
		Assert.Equal(2, datame.killnum);
		Assert.Null(Obj("winp(Clone)"));
		Assert.NotNull(Obj("gamep(Clone)"));
	}

	[Fact]
	public void LosingPaysHalfTheScoreAndReplayStartsAgain()
	{
		Play();
		Throw();
		for (int i = 0; i < 7; i++) Throw(-60, -60);
		Assert.Equal(0, datame.life);
		Assert.Contains("mta event Score_At_dead score=8", log.ToString());
		Assert.Contains("mta end raid_time", log.ToString());
		Assert.Equal("4", Text("coins"));
		Assert.Equal(4, PlayerData.Data.totalcoin);
		Assert.Equal(1, PlayerPrefs.GetInt("levelnum", 1));
		Engine.Click("pausereplay");
		Run(1.5f);
		Assert.Null(Obj("losep(Clone)"));
		Assert.Equal(3, Board().Length);
		Assert.Equal(0, datame.score);
	}

	[Fact]
	public void PausePanelResumesReplaysAndGoesToTheMenu()
	{
		Play();
		Engine.Click("pausebtn");
		Engine.Step(1 / 30f);
		Assert.NotNull(Obj("pausep(Clone)"));
		Engine.Click("pauseback");
		Assert.Null(Obj("pausep(Clone)"));
		var game = Obj("gamep(Clone)");
		Engine.Click("pausebtn");
		Engine.Step(1 / 30f);
		Engine.Click("pausereplay");
		Assert.Null(Obj("pausep(Clone)"));
		Assert.True(game == null);
		Assert.NotNull(Obj("gamep(Clone)"));
		Run(1.5f);
		Engine.Click("pausebtn");
		Engine.Step(1 / 30f);
		Engine.Click("pausemenu");
		Run(0.1f);
		Assert.Null(Obj("gamep(Clone)"));
		Assert.NotNull(Obj("startp(Clone)"));
	}

	[Fact]
	public void EffectsRemoveThemselves()
	{
		Play();
		var eff = Place("bladeeff", 0, 0);
		var coin = Place("coineff", 0, 0);
		var enemy = Place("apple", 0, 0);
		enemy.SendMessage("readytodie");
		Run(0.6f);
		Assert.True(enemy == null);
		Assert.False(eff == null);
		Assert.True(coin.transform.localPosition.y > 100);
		Run(3);
		Assert.True(eff == null);
		Assert.True(coin == null);
	}

	[Fact]
	public void RandomFillerPutsKnownItemsInOneColumn()
	{
		Play();
		var things = Obj("things").transform;
		int before = things.childCount;
		Get<thingsmaker>("things").createfunc(5);
		for (int i = before; i < things.childCount; i++)
		{
			Assert.Contains(things.GetChild(i).name, new[] { "apple(Clone)", "atkup(Clone)", "hpup(Clone)", "crownup(Clone)", "moveme(Clone)" });
			Assert.Equal(-40f, things.GetChild(i).position.x);
		}
	}

	[Fact]
	public void KeySShakesTheGameAndKeyDTurnsTheRound()
	{
		Play();
		Engine.PressKey(KeyCode.S);
		Engine.Step(1 / 30f);
		Assert.True(Get<shakecamera>("gamep(Clone)").shakeSwitch);
		Run(1);
		Assert.False(Get<shakecamera>("gamep(Clone)").shakeSwitch);
		Assert.Equal(0f, Obj("gamep(Clone)").transform.position.x);
		Engine.PressKey(KeyCode.D);
		Engine.Step(1 / 30f);
		Assert.Equal(0.2f, Obj("round1").transform.localEulerAngles.z);
		Assert.Equal(0.1f, Obj("round2").transform.localEulerAngles.z);
	}
}
