// The host's part: starts the loader scene, then hands the scripts the player's actions, typed one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public const string Help = "commands: run SECONDS | click NAME | touch NAME | push WORD | lose WORD | show | pause | quit";

	static void Main(string[] args)
	{
		// The first argument replaces the save folder, which is where PlayerPrefs.txt is read and
		// written.
		if (args.Length > 0)
			Application.persistentDataPath = args[0];
		Start();
		Console.WriteLine(Help);
		string line;
		// Reads one command per line until input ends, when ReadLine gives null, or until Do
		// returns false after quit.
		while ((line = Console.ReadLine()) != null && Do(line))
		{
		}
	}

	// the loader scene loads MainGame by itself
	public static void Start()
	{
		Scenes.Register();
		Host.Load("Loader");
		// Runs the game for one second, the same as the command "run 1".
		Host.Run(1.0f);
	}

	// one player's action; false once the game has quit
	public static bool Do(string line)
	{
		// A count of 2 keeps everything after the first word as the name, so "click Menu Button"
		// gives the command "click" and the name "Menu Button".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "", name = words.Length > 1 ? words[1] : "";
		float seconds;
		switch (command)
		{
			case "run":
				// The invariant culture makes "0.5" parse the same way in any locale; a bad number
				// only prints a hint.
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					Console.WriteLine("run takes a number of seconds");
				else
					Host.Run(seconds);
				return true;
			case "click":
			case "touch":
				GameObject go = Host.Find(name);
				if (go == null)
					Console.WriteLine("no active object named '" + name + "'");
				else
					go.SendMessage(command == "click" ? "SetPress" : "OnMouseDown");
				return true;
			case "push":
			case "lose":
				// The check on c skips entries that are null or destroyed; the first coin whose
				// name starts with the word is used.
				CoinBase coin = GameManager.instance.CoinsList.FirstOrDefault(c => c && c.name.StartsWith(name));
				// An empty word would match every name through StartsWith, so a bare "push" is
				// refused here.
				if (coin == null || name == "")
					Console.WriteLine("no coin on the table whose name starts with '" + name + "'");
				else
					Host.Collide(coin.gameObject, Host.Find(command == "push" ? "Receivecoin_Bet" : "ReceiveFailedcoin_Bet"));
				return true;
			case "show":
				Show();
				return true;
			case "pause":
				Host.Pause(true);
				return true;
			case "quit":
				Host.Quit();
				return false;
			default:
				Console.WriteLine("unknown command '" + command + "'; " + Help);
				return true;
		}
	}

	static void Show()
	{
		GameObject[] shown = Host.Objects.Where(go => go.activeInHierarchy).ToArray();
		foreach (GameObject go in shown)
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			if (text != null)
				Console.WriteLine(go.name + ": " + text.text);
			if (image != null)
				Console.WriteLine(go.name + ": " + (image.sprite != null ? image.sprite.name : image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)));
		}
		Console.WriteLine("panels: " + string.Join(", ", shown.Where(go => go.GetComponent<UIPanel>() != null).Select(go => go.name)));
		// Clones are counted under their template name, so two "Normal(Clone)" and one
		// "XP15(Clone)" print "Normal x2, XP15 x1".
		Console.WriteLine("table: " + string.Join(", ", GameManager.instance.CoinsList.GroupBy(c => c.name.Replace("(Clone)", "")).Select(g => g.Key + " x" + g.Count())));
	}
}
