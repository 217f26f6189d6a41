using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// one test a job of JOBS.md, through the scene that the example builds
public class JobTests
{
	[Fact]
	public void Start_LoadersBringInANewGame()
	{
		Game.Start();
		Assert.Equal("1", Game.Text("Level"));
		Assert.Equal("30", Game.Text("CoinsCount"));
		Assert.Equal("0/100", Game.Text("Score"));
		// Start coins must sit exactly at the configured positions, in list order. Positions are
		// compared as text, so only the printed rounding has to match.
		Assert.Equal(Game.CoinManager.StartCoinPositions.Select(p => p.ToString()), GameManager.instance.CoinsList.Select(c => c.transform.position.ToString()));
		Assert.Equal(10, Game.Count("Normal"));
		Assert.True(Game.Shown("AppMenu"));
		Assert.False(Game.Shown("AsyncLoader"));

		Host.Register("Splash", () => new GameObject("Splash").AddComponent<AsyncLevelLoad>());
		Host.Load("Splash");
		// The loader brings the game in somewhere between 0.9 s and 1.1 s.
		Host.Run(0.9f);
		Assert.False(Game.Shown("GameManager"));
		Host.Run(0.2f);
		Assert.True(Game.Shown("GameManager"));
	}

	[Fact]
	public void CollectNormalCoin_ScoresAndCounts()
	{
		Game.Start();
		string log = Game.Do("push Normal");
		Assert.Equal("1/100", Game.Text("Score"));
		// Fill is score over target, 1/100 = 0.01, checked to three decimals.
		Assert.Equal(0.01f, Game.Fill("ScoreBar"), 3);
		Assert.Equal(31, Game.Coins);
		Assert.Equal("Coin", Game.Text("InfoText"));
		Assert.Contains("[sound] CoinCollected", log);
		Assert.Equal(9, Game.Count("Normal"));
	}

	// pushes one coin of the type and returns what it scored
	static int Collect(CoinBase.CoinType type, string message, string sound)
	{
		Game.Put(type);
		int score = Game.Score;
		string log = Game.Do("push " + type);
		Assert.Equal(message, Game.Text("InfoText"));
		if (sound != null)
			Assert.Contains("[sound] " + sound, log);
		// The score gained by this one push.
		return Game.Score - score;
	}

	[Fact]
	public void CollectBonusCoin_EachTypeHasItsEffect()
	{
		Game.Start();
		// These two settings are changed so the giant coin at the end of this test produces a
		// prize right away.
		GameManager.instance.settings.GenerateTimeInteral = 0;
		GameManager.instance.randomizer.BorderCreatePrize = -1;
		Assert.Equal(2, Collect(CoinBase.CoinType.BonusCoin1, "Bonus Coin", "CoinTable"));
		Assert.Equal(15, Collect(CoinBase.CoinType.XP15, "Bonus XP", "BonusCollected"));
		Assert.Equal(30, Collect(CoinBase.CoinType.XP30, "Bonus XP", null));
		Assert.Equal(50, Collect(CoinBase.CoinType.XP50, "Bonus XP", null));

		Assert.Equal(1, Collect(CoinBase.CoinType.CoinWall, "Coins Wall", "OpenWall"));
		Assert.True(Game.Shown("CoinWall_left") && Game.Shown("CoinWall_right"));
		Assert.Contains("[sound] CloseWall", Game.Do("run 10.1"));
		Assert.False(Game.Shown("CoinWall_left") || Game.Shown("CoinWall_right"));

		Assert.Equal(4, Collect(CoinBase.CoinType.CoinGift, "Gift", null));
		// The ten start coins come first. From index 10 on are the coins added since, in the order
		// they were created.
		Assert.Equal(new[] { "CoinWall", "CoinShower", "CoinGift", "BonusCoinGiant" }, GameManager.instance.CoinsList.Skip(10).Select(c => c.cointType.ToString()));
		Assert.Equal(new Vector3(3, 4, 14).ToString(), GameManager.instance.CoinsList[11].transform.position.ToString());

		Assert.Equal(10, Collect(CoinBase.CoinType.CoinShower, "Coins Shower", null));
		// Twenty: the ten start coins plus the ten that the shower added.
		Assert.Equal(20, Game.Count("Normal"));

		Assert.Equal(1, Collect(CoinBase.CoinType.BonusCoinGiant, "Giant Coins", null));
		Assert.Equal(1, Game.Count("GiantCoin"));
		Assert.Equal(1, Collect(CoinBase.CoinType.GiantCoin, "Giant Coins", "PrizeGenerated"));
		Assert.Equal(1, Game.Count("Prize"));
	}

	[Fact]
	public void LoseCoin_LeavesTheTableWithoutScore()
	{
		Game.Start();
		string log = Game.Do("lose Normal");
		Assert.Equal(9, Game.Count("Normal"));
		Assert.Equal("0/100", Game.Text("Score"));
		Assert.Equal(30, Game.Coins);
		Assert.DoesNotContain("CoinCollected", log);
	}

	[Fact]
	public void BonusCoins_AppearAsNormalCoinsAreCollected()
	{
		Game.Start();
		Game.SetScore("5", "0/400");
		int pushes = 0;
		// Capped at nine pushes so the loop ends even if no bonus appears. Each push removes one
		// normal coin, which the last assert counts.
		while (GameManager.instance.GetBonusCount() == 0 && pushes < 9)
		{
			Game.Do("push Normal", "run 0.1");
			pushes++;
		}
		Assert.Equal(1, GameManager.instance.GetBonusCount());
		Assert.Equal(10 - pushes, GameManager.instance.GetCoins());
	}

	[Fact]
	public void LevelUp_AtTheTarget()
	{
		Game.Start();
		Game.SetScore("1", "99/100");
		string log = Game.Do("push Normal");
		Assert.Equal("2", Game.Text("Level"));
		Assert.Equal("100/203", Game.Text("Score"));
		// The bar is 0 although the score is 100/203, so it measures progress past the previous
		// target (100), not score over target.
		Assert.Equal(0, Game.Fill("ScoreBar"));
		Assert.True(Game.Shown("LevelUpEffect"));
		Assert.Contains("[sound] LevelUp", log);
		Game.Do("run 2.1");
		Assert.False(Game.Shown("LevelUpView"));

		// the target grows by 3 more each level
		Game.SetScore("2", "202/203");
		Game.Do("push Normal");
		// Targets go 100, 203, 309, 418: steps of 103, 106, 109.
		Assert.Equal("203/309", Game.Text("Score"));
		Game.SetScore("3", "308/309");
		Game.Do("push Normal");
		Assert.Equal("309/418", Game.Text("Score"));
		Assert.Equal("4", Game.Text("Level"));
	}

	[Fact]
	public void Prizes_AppearAreCollectedAndCounted()
	{
		Game.Start();
		GameManager.instance.settings.GenerateTimeInteral = 0;
		GameManager.instance.settings.MaxPrizeCount = 1000;
		GameManager.instance.randomizer.BorderCreatePrize = -1;
		for (int i = 0; i < 300; i++)
		{
			PrizeManager.instance.GenerateRandomPrize();
			Host.Run(0.01f, 0.01f);
		}
		// Forty distinct names means every prize showed up: 10 types times 4 subtypes.
		Assert.Equal(40, GameManager.instance.CoinsList.Where(c => c.cointType == CoinBase.CoinType.CoinPrize).Select(c => c.name).Distinct().Count());

		Game.Do("push Prize3_2");
		// Numbers in prize names start at 1 and the list indexes at 0, so Prize3_2 counts in
		// Prizes(2).SubType2List.
		Assert.Equal(1, Game.Prizes(2).SubType2List);
		Assert.True(Game.Shown("CollectView"));
		Assert.Equal("Prize3", Host.Find("CollectPicture").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Game.Do("run 0.1");
		// The copy shown in the view has no CoinBase, so it can't be pushed or collected again.
		GameObject copy = Host.Find("Prize3_2(Clone)(Clone)");
		Assert.Null(copy.GetComponent<CoinBase>());
		Assert.Equal(new Vector3(0, 12, 13).ToString(), copy.transform.position.ToString());
		Game.Do("click Menu", "run 0.1");
		Assert.False(Game.Shown("CollectPicture"));
		Game.Do("click Back", "run 0.1");
		Assert.True(Game.Shown("CollectPicture"));
		Game.Do("run 2");
		Assert.False(Game.Shown("CollectView") || Game.Shown("Prize3_2(Clone)(Clone)"));
	}

	[Fact]
	public void SpinWheel_OpensOnEveryFourthPrizeAndPays()
	{
		Game.Start();
		Game.Prizes(0).SubType1List = 3;
		Game.PutPrize(1, 2);
		Game.Do("push Prize1_2", "run 1.6");
		Assert.True(Game.Shown("SpinWheel"));
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);

		// Stop before Start leaves the wheel open and pays nothing.
		Game.Do("click Stop");
		Assert.True(Game.Shown("SpinWheel"));
		Game.Do("click Start", "run 0.6", "click Stop");
		// The wheel pays 25 coins with this seed after a 0.6 s spin.
		Assert.Equal(30 + 25, Game.Coins);
		Assert.False(Game.Shown("SpinWheel"));
		Assert.Equal(GameManager.GameMode.Playing, GameManager.instance.gameMode);
	}

	[Fact]
	public void PrizePanel_ShowsSelectsAndSells()
	{
		Game.Start();
		Game.Prizes(2).SubType1List = 1;
		Game.Prizes(2).SubType2List = 1;
		Game.Prizes(2).SubType3List = 2;
		Game.Prizes(2).SubType4List = 1;
		Game.Prizes(0).SubType1List = 2;
		Game.Do("click Menu", "click Prizes", "run 0.1");
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);
		// Count3_3 shows Prizes(2).SubType3List, and Count1_1 shows Prizes(0).SubType1List.
		Assert.Equal("x2", Game.Text("Count3_3"));
		Assert.Equal("x2", Game.Text("Count1_1"));
		Assert.Equal("x0", Game.Text("Count10_4"));
		Assert.True(Game.Shown("Star3_1"));
		Assert.False(Game.Shown("Star3_2") || Game.Shown("Star1_1"));

		// 5_1 isn't owned, so touching it offers no Sell.
		Game.Do("touch 5_1");
		Assert.False(Game.Shown("Sell"));
		Game.Do("touch 3_3");
		Assert.True(Game.Shown("Selected3_3"));
		Assert.False(Game.Shown("Selected5_1"));
		Assert.Equal("Prize 3", Game.Text("PrizeName"));
		Assert.Equal("Prize3_3", Host.Find("PrizePicture").GetComponent<UnityEngine.UI.Image>().sprite.name);

		Game.Do("click Sell");
		Assert.Equal("x1", Game.Text("Count3_3"));
		// Selling one Prize3_3 pays 4 coins, 30 to 34.
		Assert.Equal(34, Game.Coins);
		// A prize that isn't owned still shows its picture.
		Game.Do("touch 10_4");
		Assert.Equal("Prize10_4", Host.Find("PrizePicture").GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void ShakeBell_UsesAThirdWhenCharged()
	{
		Game.Start();
		Transform table = Host.Find("MainBet").transform;
		float fill = Game.Fill("BellIndicator");
		// The bell isn't charged at start, so a click neither shakes nor uses charge.
		Assert.DoesNotContain("Shake", Game.Do("click Bell"));
		Assert.Equal(fill, Game.Fill("BellIndicator"));

		Game.Do("run 6");
		float scale = 1;
		// Once charged, the bell pulses. The smallest scale seen over 1 s shows it shrank below 1.
		for (int i = 0; i < 10; i++)
		{
			Game.Do("run 0.1");
			scale = System.Math.Min(scale, Host.Find("Bell").transform.localScale.x);
		}
		Assert.True(scale < 1);
		fill = Game.Fill("BellIndicator");
		Assert.Contains("[sound] Shake", Game.Do("click Bell", "run 0.1"));
		// One shake uses 0.33 of the indicator.
		Assert.Equal(fill - 0.33f, Game.Fill("BellIndicator"), 2);
		Assert.NotEqual(Vector3.zero.ToString(), table.position.ToString());
		Game.Do("run 1");
		// The table is back at the origin 1 s after the shake.
		Assert.Equal(Vector3.zero.ToString(), table.position.ToString());
		Assert.Equal(0, GameManager.instance.VibroCollisionCount);
	}

	[Fact]
	public void Sounds_PlayOnlyWhileSoundIsOn()
	{
		Game.Start();
		Assert.Contains("[sound] CoinCollected", Game.Do("push Normal"));
		// With Mute set to false, nothing is printed as "[sound]".
		GameManager.instance.Mute = false;
		Assert.DoesNotContain("[sound]", Game.Do("push Normal"));
	}

	[Fact]
	public void Menus_OpenCloseAndSetTheGameMode()
	{
		Game.Start();
		PlayerPrefs.SetString("CanshowCustomPopup", "YES");
		Game.Do("click Menu");
		Assert.True(Game.Shown("MenuPanel") && Game.Shown("MenuShade") && Game.Shown("NotifyOn"));
		Assert.False(Game.Shown("NotifyOff"));
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);

		Game.Do("click NotifyOn");
		Assert.False(GameManager.instance.Notification);
		Assert.True(Game.Shown("NotifyOff"));
		string log = Game.Do("click Facebook", "click BuyTwo", "click MoreCoins");
		Assert.Contains("[open] fb://profile/100000000000000", log);
		Assert.Contains("->TWO<-", log);
		Assert.Contains("MORE COINS", log);

		Game.Do("click Back");
		Assert.False(Game.Shown("MenuPanel"));
		Assert.False(Game.Shown("MenuShade"));
		Assert.False(Game.Shown("FreeCoinAlert"));
		// With CanshowCustomPopup set to "YES", leaving the menu shows RateUs rather than the
		// free-coin alert.
		Assert.True(Game.Shown("RateUs"));
		Assert.Equal(GameManager.GameMode.Playing, GameManager.instance.gameMode);
		Game.Do("run 3.1");
		Assert.False(Game.Shown("RatePopup"));

		InfoViewManager infoViewManager = (InfoViewManager)Object.FindObjectOfType(typeof(InfoViewManager));
		infoViewManager.ViewLevelUp();
		Game.Do("click Info", "run 0.1");
		// The level-up effect is hidden while the info panel is open and comes back when it
		// closes.
		Assert.False(Game.Shown("LevelUpEffect"));
		Assert.True(Game.Shown("InfoPanel") && InfoViewPanel.g_fShow);
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);
		Game.Do("click InfoClose", "run 0.1");
		Assert.True(Game.Shown("LevelUpEffect"));
		Assert.False(InfoViewPanel.g_fShow);
		Assert.Equal(GameManager.GameMode.Playing, GameManager.instance.gameMode);

		PlayerPrefs.SetString("RateUsDone", "true");
		Game.Do("click Menu", "click Back");
		// Once RateUsDone is "true", leaving the menu shows the rate popup and the free-coin alert
		// instead of RateUs.
		Assert.True(Game.Shown("RatePopup") && Game.Shown("FreeCoinAlert"));
		Assert.False(Game.Shown("RateUs"));
		Game.Do("click AlertClose");
		Assert.False(Game.Shown("FreeCoinAlert"));
	}

	[Fact]
	public void Effects_LevelUpGrowsAndShakeRepositionFollowsItsTarget()
	{
		Game.Start();
		Vector3 pos = Host.Find("ShakeReposition").transform.position;
		Assert.Equal(7.5f, pos.x, 2);
		Assert.Equal(-3.61f, pos.y, 2);

		((InfoViewManager)Object.FindObjectOfType(typeof(InfoViewManager))).ViewLevelUp();
		Game.Do("run 1");
		Assert.InRange(Host.Find("LevelUpEffect").transform.localScale.x, 0.15f, 0.25f);
	}
}
