/*
 * Central game state: it holds the list of coins on the table and a static instance that other
 * scripts, including the host's Player, reach it through. Awake finds the other managers in the
 * scene. Start waits one frame, then loads saved data, or starts a fresh game when nothing loads.
 * Each frame, Update checks the bell and turns at most one pending collision into a random bonus.
 * Data is saved on pause and on quit, and public methods handle coin bookkeeping, bonus swaps, the
 * side walls and the table shake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
	public enum GameMode
	{
		Welcome = 0,
		Playing = 1,
		ViewMenu = 2,
	};

	[System.Serializable]
	public class Settings
	{
		/// <summary>
		/// Defaults that the scene may override; StartCoinCount is also how many entries of
		/// CoinManager.StartCoinPositions a fresh start reads, so that list needs at least that
		/// many.
		/// </summary>
		public int StartCoinCount = 10;
		public int MaxCoinCount = 60;
		public int MaxBonusCount = 5;
		public int CoinsShowerCount = 10;
		public int MaxPrizeCount = 3;
		public float GenerateTimeInteral = 5.0f;
	}

	[System.Serializable]
	public class Randomizer
	{
		public float BorderCreatePrize = 0.5f;
	}

	/// <summary>
	/// Set in Awake, so if more than one GameManager wakes, the last one wins.
	/// </summary>
	public static GameManager instance;

	public GameMode gameMode = GameMode.Playing;
	public Settings settings = new Settings();
	public Randomizer randomizer = new Randomizer();

	//The table that shakes
	public GameObject MainBet;
	//How long the walls stay open
	public float WallTime = 10.0f;

	[HideInInspector]
	public List<CoinBase> CoinsList = new List<CoinBase>();
	/// <summary>
	/// Pending bonus rolls: each Update spends one, so a count of 3 gives one GenerateRandomBonus
	/// in each of the next three frames.
	/// </summary>
	[HideInInspector]
	public int CollisionCount = 0;
	/// <summary>
	/// Frames of table shake still to run; Vibrate counts it down, so adding to it while a shake
	/// runs makes that shake last longer.
	/// </summary>
	[HideInInspector]
	public int VibroCollisionCount = 0;
	[HideInInspector]
	public bool Mute = true;
	[HideInInspector]
	public bool Notification = true;

	/// <summary>
	/// Only stored and returned here; nothing in this class reads it.
	/// </summary>
	private float pauseTime;
	private bool vibrate = false;

	private CoinManager coinManager;
	private ScoreManager scoreManager;
	private InfoViewManager infoViewManager;
	private ReadWriteDataManager readWriteDataManager;
	private Bell bell;

	void Awake()
	{
		instance = this;

		coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if (coinManager == null)
			Debug.LogError("CoinManager is not found!");

		scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		if (scoreManager == null)
			Debug.LogError("ScoreManager is not found!");

		infoViewManager = FindObjectOfType(typeof(InfoViewManager)) as InfoViewManager;
		if (infoViewManager == null)
			Debug.LogError("InfoViewManager is not found!");

		readWriteDataManager = FindObjectOfType(typeof(ReadWriteDataManager)) as ReadWriteDataManager;
		if (readWriteDataManager == null)
			Debug.LogError("ReadWriteDataManager is not found!");

		bell = FindObjectOfType(typeof(Bell)) as Bell;
		if (bell == null)
			Debug.LogError("Bell is not found!");
	}

	// the managers find each other in their Start: load once they have
	IEnumerator Start()
	{
		yield return null;

		// A false result means nothing was loaded: the score is reset by passing null, and normal
		// coins are placed at StartCoinPositions 0 to StartCoinCount-1 with no rotation.
		if (!readWriteDataManager.LoadFromUserData())
		{
			scoreManager.SetScoreLoadData(null);
			for (int i = 0; i < settings.StartCoinCount; i++)
			{
				coinManager.CreateBonusItem(coinManager.StartCoinPositions[i], Quaternion.identity, (int)CoinBase.CoinType.Normal);
			}
		}
	}

	void Update()
	{
		if (bell)
			bell.CheckBell();

		// At most one per frame, so a burst of collisions turns into bonuses spread over several
		// frames.
		if (CollisionCount > 0)
		{
			CollisionCount--;
			coinManager.GenerateRandomBonus();
		}
	}

	void OnApplicationPause(bool pause)
	{
		// Saves only when the app goes into pause, not when it resumes.
		if (pause)
			readWriteDataManager.SaveToUserData();
	}

	void OnApplicationQuit()
	{
		readWriteDataManager.SaveToUserData();
	}

	public void AddCoin(CoinBase coin)
	{
		if (coin != null)
			CoinsList.Add(coin);
	}

	public void RemoveCoin(CoinBase coin)
	{
		// Removing a coin that is not in the list leaves the list unchanged.
		CoinsList.Remove(coin);
	}

	public int GetCoins()
	{
		return CoinsList.Count;
	}

	public int GetBonusCount()
	{
		int _count = 0;
		foreach (CoinBase coin in CoinsList)
		{
			// Every type except Normal and CoinPrize counts; for example, 20 Normal, 2 XP15 and 1
			// CoinPrize give 2.
			if (coin.cointType != CoinBase.CoinType.Normal && coin.cointType != CoinBase.CoinType.CoinPrize)
				_count++;
		}
		return _count;
	}

	public void ReplaceRandomCoinWithBonus(int type)
	{
		List<CoinBase> normalCoins = CoinsList.FindAll(coin => coin.cointType == CoinBase.CoinType.Normal);
		if (normalCoins.Count == 0)
			return;

		// The int Range leaves max out, so the index runs from 0 to Count-1. The bonus takes the
		// old coin's position and rotation, and the old coin leaves the list before it is
		// destroyed.
		CoinBase oldCoin = normalCoins[Random.Range(0, normalCoins.Count)];
		coinManager.CreateBonusItem(oldCoin.transform.position, oldCoin.transform.rotation, type);
		RemoveCoin(oldCoin);
		Destroy(oldCoin.gameObject);
	}

	public void WallAction()
	{
		coinManager.CoinWall_left.SetActive(true);
		coinManager.CoinWall_right.SetActive(true);
		// CloseWall is called by name after WallTime seconds (10 by default); calling WallAction
		// again before then schedules a second close.
		Invoke("CloseWall", WallTime);
	}

	void CloseWall()
	{
		coinManager.CoinWall_left.SetActive(false);
		coinManager.CoinWall_right.SetActive(false);
		if (SoundManager.instance)
			SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_CloseWall, transform.position);
	}

	public void VibrateMainBet()
	{
		// The vibrate flag keeps a second shake from starting while one is still running.
		if (MainBet && !vibrate)
			StartCoroutine(Vibrate());
	}

	// shakes the table for VibroCollisionCount steps, then puts it back
	IEnumerator Vibrate()
	{
		vibrate = true;
		Vector3 pos = MainBet.transform.position;
		while (VibroCollisionCount > 0)
		{
			VibroCollisionCount--;
			// Each frame, the table moves up to 0.2 in x and z from the stored start point, never
			// from the last offset, so it does not drift; y stays the same.
			MainBet.transform.position = pos + new Vector3(Random.Range(-0.2f, 0.2f), 0, Random.Range(-0.2f, 0.2f));
			yield return null;
		}
		// Puts the table back exactly where the shake began.
		MainBet.transform.position = pos;
		vibrate = false;
	}

	public void SetViewText(InfoViewManager.ViewText viewText)
	{
		if (infoViewManager)
			infoViewManager.SetViewText(viewText);
	}

	public void setNotification(bool notification)
	{
		Notification = notification;
	}

	public void SetPauseTime(float time)
	{
		pauseTime = time;
	}

	public float GetPauseTime()
	{
		return pauseTime;
	}
}
