using UnityEngine;
using Xunit;

// the rules that the jobs rest on
public class RuleTests
{
	[Fact]
	public void BonusCoins_StayWithinTheLimitsAndBasicLevelsGivePrizeChances()
	{
		Game.Start();
		GameManager.instance.settings.MaxBonusCount = 2;
		Game.SetScore("5", "0/400");
		for (int i = 0; i < 50; i++)
			Game.CoinManager.GenerateRandomBonus();
		Assert.Equal(2, GameManager.instance.GetBonusCount());
		// Ten normal coins are on the table, and bonus coins never replace them.
		Assert.Equal(10, GameManager.instance.GetCoins());

		GameManager.instance.settings.MaxBonusCount = 10;
		GameManager.instance.settings.MaxCoinCount = 10;
		for (int i = 0; i < 50; i++)
			Game.CoinManager.GenerateRandomBonus();
		// With ten coins already on the table, a MaxCoinCount of 10 blocks further bonus coins
		// even though MaxBonusCount was raised.
		Assert.Equal(2, GameManager.instance.GetBonusCount());

		// on a basic level a third of the draws give a prize chance instead, four at the most until the next level
		Game.SetScore("1", "0/100");
		for (int i = 0; i < 50; i++)
			Game.CoinManager.GenerateRandomBonus();
		// Each prize chance adds one point, so 4/100 shows the cap of four was reached.
		Assert.Equal("4/100", Game.Text("Score"));
		Assert.Equal(2, GameManager.instance.GetBonusCount());
	}

	[Fact]
	public void PrizeCounts_StayWithinFourAndOnlyOwnedPrizesSell()
	{
		Game.Start();
		Game.Prizes(0).SubType1List = 4;
		Game.PutPrize(1, 1);
		Game.Do("push Prize1_1", "run 1.6");
		// The count stays at 4, its maximum, and no wheel opens.
		Assert.Equal(4, Game.Prizes(0).SubType1List);
		Assert.False(Game.Shown("SpinWheel"));

		// Selling a prize with a count of 0 changes neither the count nor the coins. Indexes here
		// start at 0, so (0, 0) is Prizes(0).SubType1List.
		PrizeManager.instance.SellPrize(4, 2);
		Assert.Equal(0, Game.Prizes(4).SubType3List);
		Assert.Equal(30, Game.Coins);
		PrizeManager.instance.SellPrize(0, 0);
		Assert.Equal(3, Game.Prizes(0).SubType1List);
		Assert.Equal(32, Game.Coins);
	}
}
