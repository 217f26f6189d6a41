using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// runs the game as the example does, from the loader scene, and drives it with the example's commands
static class Game
{
	// a new run of the application on a save folder; without one, a new install
	public static void Start(string data = null, int seed = 7)
	{
		// The previous run is ended first, so every test starts from a freshly loaded scene.
		Host.Quit();
		// Clears the static prize list left by an earlier run in this process, so the next run
		// builds it again from its own save folder.
		typeof(PrizeManager).GetField("prizeList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		ViewAdInClose.g_firstRun = false;
		// A fixed seed makes the random draws repeat. Counts asserted in the tests, such as the 40
		// prizes or the 25 coins from the wheel, hold for the default seed 7.
		UnityEngine.Random.InitState(seed);
		// With no folder given, an empty temporary folder stands for a new install.
		Application.persistentDataPath = data ?? Directory.CreateTempSubdirectory().FullName;
		Player.Start();
	}

	// what the commands printed
	public static string Do(params string[] lines)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			foreach (string line in lines)
				Player.Do(line);
		}
		finally
		{
			// Restored in finally so a throwing command doesn't leave later output captured.
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static string Text(string name)
	{
		return Host.Find(name).GetComponent<Text>().text;
	}

	public static float Fill(string name)
	{
		return Host.Find(name).GetComponent<Image>().fillAmount;
	}

	public static bool Shown(string name)
	{
		return Host.Find(name) != null;
	}

	public static int Score
	{
		// The text reads "score/target", e.g. "99/100" gives 99.
		get { return int.Parse(Text("Score").Split('/')[0]); }
	}

	public static int Coins
	{
		get { return int.Parse(Text("CoinsCount")); }
	}

	public static int Count(string coinName)
	{
		return GameManager.instance.CoinsList.Count(c => c.name.StartsWith(coinName));
	}

	public static CoinManager CoinManager
	{
		get { return (CoinManager)UnityEngine.Object.FindObjectOfType(typeof(CoinManager)); }
	}

	public static PrizeSubTypelist Prizes(int type)
	{
		return PrizeManager.instance.GetPrizeCollection().SubTypeList[type];
	}

	// a coin on the table, made as the game makes it, once its scripts have started
	public static void Put(CoinBase.CoinType type)
	{
		CoinManager.CreateBonusItem(new Vector3(0, 1, 12), Quaternion.identity, (int)type);
		Host.Run(0.05f);
	}

	public static void PutPrize(int type, int subType)
	{
		PrizeManager.instance.GenerateTypePrize(type, subType, new Vector3(0, 1, 12), Quaternion.identity);
		Host.Run(0.05f);
	}

	public static void SetScore(string level, string score)
	{
		ScoreManager.instance.SetScoreLoadData(new ScoreData { Level = level, CoinsCount = "30", Score = score });
	}
}
