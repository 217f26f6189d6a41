using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// job 12: quitting or pausing saves, the next start restores
public class SaveTests
{
	static string[] Table()
	{
		// One text per coin, in list order, so a restore must keep the order, the types, the
		// position and the rotation.
		return GameManager.instance.CoinsList.Select(c => c.name + c.cointType + c.prizeType + c.prizeSubType + c.transform.position + c.transform.rotation.y).ToArray();
	}

	[Fact]
	public void SaveAndLoad_QuitAndStartAgainRestoresTheGame()
	{
		Game.Start();
		string data = Application.persistentDataPath;
		for (int type = 1; type < 10; type++)
			Game.Put((CoinBase.CoinType)type);
		Game.PutPrize(5, 4);
		// One coin is turned so that rotation is also saved.
		GameManager.instance.CoinsList[3].transform.localEulerAngles = new Vector3(0, 90, 0);
		Game.Do("push Normal", "push XP15", "lose Normal", "run 0.1");
		Game.Prizes(6).SubType2List = 3;
		GameManager.instance.Mute = false;
		string[] table = Table();
		string level = Game.Text("Level"), score = Game.Text("Score"), coins = Game.Text("CoinsCount");
		Game.Do("pause");
		// Pausing alone writes the save file.
		Assert.True(File.Exists(Path.Combine(data, "UserData.xml")));
		Game.Do("quit");

		Game.Start(data);
		Assert.Equal(table, Table());
		Assert.Equal(level, Game.Text("Level"));
		Assert.Equal(score, Game.Text("Score"));
		Assert.Equal(coins, Game.Text("CoinsCount"));
		Assert.Equal(3, Game.Prizes(6).SubType2List);
		Assert.Equal(10, PrizeManager.instance.GetPrizeCollection().SubTypeList.Count);
		Assert.False(GameManager.instance.Mute);
	}

	[Fact]
	public void OldSave_InPlayerPrefsIsConvertedOnce()
	{
		string data = Directory.CreateTempSubdirectory().FullName;
		// The presence of this marker makes the start read the old values from PlayerPrefs.txt. It
		// is deleted once they are converted.
		File.WriteAllText(Path.Combine(data, "Convert.txt"), "");
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { "Level=2", "CoinsCount=12", "Score=150", "prize3_1=2" });
		Game.Start(data);
		Assert.Equal("2", Game.Text("Level"));
		Assert.Equal("12", Game.Text("CoinsCount"));
		Assert.Equal("150/103", Game.Text("Score"));
		// Old keys count from 0 after the type: prize3_1 lands in Prizes(3).SubType2List.
		Assert.Equal(2, Game.Prizes(3).SubType2List);
		Assert.False(File.Exists(Path.Combine(data, "Convert.txt")));

		Game.Do("quit");
		// With the marker gone, the changed old values are ignored.
		File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "Level=5");
		Game.Start(data);
		Assert.Equal("2", Game.Text("Level"));
		Assert.Equal(2, Game.Prizes(3).SubType2List);
	}

	[Fact]
	public void Load_AddsACoinPerFiveMinutesAwayUpTo40()
	{
		// One coin per full five minutes away, up to 40: 4 min adds 0, 12 min adds 2, 38 plus 12
		// stops at 40, and 45 is already above the cap and stays.
		foreach (var (count, minutesAway, expected) in new[] { (10, 4, "10"), (10, 12, "12"), (38, 60, "40"), (45, 60, "45") })
		{
			Game.Start();
			string data = Application.persistentDataPath, file = Path.Combine(data, "UserData.xml");
			Game.Do("quit");
			string xml = Regex.Replace(File.ReadAllText(file), "<CoinsCount>.*</CoinsCount>", "<CoinsCount>" + count + "</CoinsCount>");
			xml = Regex.Replace(xml, "<LastExitTime>.*</LastExitTime>", "<LastExitTime>" + DateTime.Now.AddMinutes(-minutesAway) + "</LastExitTime>");
			File.WriteAllText(file, xml);
			Game.Start(data);
			Assert.Equal(expected, Game.Text("CoinsCount"));
		}
	}
}
