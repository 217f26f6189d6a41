/*
 * Spawns coins and bonus pickups and scores them when they are collected. Awake finds the game,
 * score and prize managers, and Start then builds two matching lists of slot positions around two
 * anchor transforms. GenerateRandomBonus rolls a random number and checks limits before asking
 * GameManager to swap a coin for a bonus. CreateCoin turns a numeric type into a prefab instance,
 * or hands type 10 to PrizeManager. OnCoinCollected adds score, sets the info text and spawns any
 * follow-up coins for each kind of coin.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinManager : MonoBehaviour 
{
	public GameObject Bonus1;
	public GameObject Coingiant;
	public GameObject Coingift;
	public GameObject Coinshower;
	public GameObject Coinwalls;
	public GameObject Coinxp15;
	public GameObject Coinxp30;
	public GameObject Coinxp50;
	public GameObject Giantcoin;
	public GameObject Giantcoin_pos;
	public GameObject CoinWall_left;
	public GameObject CoinWall_right;
	public GameObject Coinnormal;
	
	/// <summary>
	/// Anchor whose local position is the first start-coin slot. Every other slot is an offset from
	/// it, so it has to be assigned before Start runs.
	/// </summary>
	public Transform CoinZeroPosition = null;

	/// <summary>
	/// Anchor for the extra-coin slots, laid out with the same offsets as the start coins; its
	/// rotation is also used for gift coins.
	/// </summary>
	public Transform ExtraCoinPosition = null;
	
	/// <summary>
	/// Filled once in Start, with one entry per start coin up to ten; it is built in code rather
	/// than set in the Inspector.
	/// </summary>
	[HideInInspector]
	public List<Vector3> StartCoinPositions =  new List<Vector3>(); 
	/// <summary>
	/// CoinGift reads entries 0 to 3 of this list, so StartCoinCount must be at least four before a
	/// gift can be collected.
	/// </summary>
	List<Vector3> ExtraCoinPositionsList =  new List<Vector3>(); 
	
	
	
	GameManager gameManager = null;
	ScoreManager scoreManager = null;
	PrizeManager prizeManager = null;


	// Use this for initialization
	void Awake () 
	{
		// The lookups run in Awake, so every reference is set before Start builds positions and
		// before any collection callback. A missing manager is only logged.
		gameManager = (GameManager)FindObjectOfType(typeof(GameManager));
		if(gameManager == null)
			Debug.LogError("GameManager not found!");
		
		scoreManager = (ScoreManager)FindObjectOfType(typeof(ScoreManager));
		if(scoreManager == null)
			Debug.LogError("scoreManager not found!");

		prizeManager = (PrizeManager)FindObjectOfType(typeof(PrizeManager));
		if(prizeManager == null)
			Debug.LogError("prizeManager not found!");
	
	}
	void Start () 
	{
		InitStartCoinsPosition();	
	}
	/// <summary>
	/// Builds slots on two layers. The lower layer (y+0) takes the corners x 0 or 6 and z 0 or -2.
	/// The upper layer (y+1) fills x 2 and 4 over both rows, then repeats the corners (6,0) and
	/// (0,-2). For example, anchor (1,0,5) with i=5 gives (5,1,5).
	/// </summary>
	void InitStartCoinsPosition()
	{
		// Indices above nine match no case, so at most ten slots are added even when
		// StartCoinCount is larger.
		for (int i=0;i<gameManager.settings.StartCoinCount;i++)
		{
			switch(i)
			{
			case 0:
				if(CoinZeroPosition)
				{
					StartCoinPositions.Add(CoinZeroPosition.localPosition);
				}
				else Debug.LogError("CoinZeroPosition is not assigned!");
				break;
			case 1:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 6, CoinZeroPosition.localPosition.y , CoinZeroPosition.localPosition.z));
				break;
			case 2:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x     , CoinZeroPosition.localPosition.y , CoinZeroPosition.localPosition.z - 2));
				break;
			case 3:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 6 , CoinZeroPosition.localPosition.y , CoinZeroPosition.localPosition.z - 2));
				break;
			case 4:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 2, CoinZeroPosition.localPosition.y + 1 , CoinZeroPosition.localPosition.z));
				break;
			case 5:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 4, CoinZeroPosition.localPosition.y  + 1, CoinZeroPosition.localPosition.z));
				break;
			case 6:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 2, CoinZeroPosition.localPosition.y + 1 , CoinZeroPosition.localPosition.z - 2));
				break;
			case 7:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 4, CoinZeroPosition.localPosition.y + 1 , CoinZeroPosition.localPosition.z - 2));
				break;
			case 8:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x + 6, CoinZeroPosition.localPosition.y + 1 , CoinZeroPosition.localPosition.z));
				break;
			case 9:
				StartCoinPositions.Add(new Vector3(CoinZeroPosition.localPosition.x    , CoinZeroPosition.localPosition.y + 1 , CoinZeroPosition.localPosition.z - 2));
				break;
			}						
		}

		// Second pass repeats the same offsets around ExtraCoinPosition, with the same count, so
		// both lists line up index for index.
		for (int i=0;i<gameManager.settings.StartCoinCount;i++)
		{
			switch(i)
			{
			case 0:
				if(ExtraCoinPosition)
				{
					ExtraCoinPositionsList.Add(ExtraCoinPosition.localPosition);
				}
				else Debug.LogError("ExtraCoinPosition is not assigned!");
				break;
			case 1:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 6, ExtraCoinPosition.localPosition.y , ExtraCoinPosition.localPosition.z));
				break;
			case 2:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x    , ExtraCoinPosition.localPosition.y , ExtraCoinPosition.localPosition.z - 2));
				break;
			case 3:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 6, ExtraCoinPosition.localPosition.y , ExtraCoinPosition.localPosition.z - 2));
				break;
			case 4:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 2, ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z));
				break;
			case 5:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 4, ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z));
				break;
			case 6:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 2, ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z - 2));
				break;
			case 7:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 4, ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z - 2));
				break;
			case 8:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x + 6, ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z));
				break;
			case 9:
				ExtraCoinPositionsList.Add(new Vector3(ExtraCoinPosition.localPosition.x    , ExtraCoinPosition.localPosition.y + 1, ExtraCoinPosition.localPosition.z - 2));
				break;
			}						
		}

	}
	
	/// <summary>
	/// Returns true only when a normal coin was replaced by a bonus; every early exit returns false
	/// and changes nothing.
	/// </summary>
	public bool GenerateRandomBonus()
	{				
		// On the basic level no bonus is placed. Instead a random prize is created, one coin of
		// score is added and the giant-coin text is shown.
		if(scoreManager.isBasicLevel())
		{
			prizeManager.GenerateRandomPrize();
			scoreManager.SetScoreCoinsUp(1);
			scoreManager.SetCoinsCount();	
			ShowBonusGiant();		
			return false;
		}
		
		// Rolls below 3 end with no bonus, which is about 3 out of 10.9 of the range.
		float coinRandomIndex	 = Random.Range(0.0f, 10.9f);
		if(coinRandomIndex < 3)
		{
			return false;
		}
		// Maps the roll from 3–10.9 down to 0–7. For example, 6.4 becomes 3.
		int bonusIndex = (int)(coinRandomIndex - 3.0f);
		
		//-----------
		 int coinsCount = gameManager.GetCoins();
		// No bonus once the coin count or the bonus count has reached its configured maximum.
		if(coinsCount >= gameManager.settings.MaxCoinCount)
		{			
			return false;
		}
		
		//-----------
		 int bonusCount = gameManager.GetBonusCount();
		if(bonusCount >= gameManager.settings.MaxBonusCount)
		{			
			return false;
		}		
		
		//-----------
		int index = bonusIndex++;
		switch(index)
		{
			// Indices 3 and 4 also need room for ten more coins below MaxCoinCount. With a maximum
			// of 50, holding 40 coins already blocks them.
			case 3:
					if(coinsCount + 10 >= gameManager.settings.MaxCoinCount)
					{
						return false;
					}
					
					break;
			case 4:
					if(coinsCount + 10 >= gameManager.settings.MaxCoinCount)
					{
						return false;
					}
					break;
		}
		
		//-----------
		gameManager.ReplaceRandomCoinWithBonus(bonusIndex++);		
		return true;
	}

	
	/// <summary>
	/// Spawns a coin of the given numeric type with both prize values set to zero, and registers
	/// whatever CreateCoin returns with GameManager.
	/// </summary>
	public void CreateBonusItem(Vector3 pos, Quaternion rot, int type)
	{	
		//-----------
		CoinBase component = CreateCoin(type,0,0, pos, rot); 
		gameManager.AddCoin(component);
	}
   
    /// <summary>
    /// Types 0 to 9 each pick a prefab. Type 10 instead calls PrizeManager with both prize values
    /// raised by one. For type 10, and for any number without a case, the method returns null.
    /// </summary>
    public  CoinBase CreateCoin(int  coinType, int prizeType, int prizeSubType, Vector3 pos, Quaternion rot)
	{
        CoinBase bonusbase = null;
		GameObject item = null;
        switch(coinType)
        {
            case 0: item = Coinnormal; break;//normal                
                
            case 1: item = Bonus1; break;//bonus1
                
            case 2: item = Coinwalls; break; //coinwall
                
            case 3: item = Coinshower; break;//coinshower
                
            case 4: item = Coingift; break;//coingift
                
            case 5: item = Coingiant; break;//coingiant
                
            case 6: item = Coinxp15; break;//coinxp15
                
            case 7: item = Coinxp30; break;//coinxp30
                
            case 8: item = Coinxp50; break;//coinxp50
                
            case 9: item = Giantcoin; break;//giantcoin
                
            case 10:
				prizeManager.GenerateTypePrize(prizeType + 1, prizeSubType + 1, pos, rot);
                break;//prize
        }	
        
        
        if(item)
		{
			// Setting the parent after Instantiate keeps the world pose given by pos and rot, so
			// callers pass world coordinates.
			GameObject item_inst =  (GameObject) Instantiate(item, pos, rot);
			
			item_inst.transform.parent = transform;
			
			// The prefab must carry a CoinBase, because its fields are written straight away.
			bonusbase = item_inst.GetComponent<CoinBase>();
            
            bonusbase.cointType  = (CoinBase.CoinType)coinType;
			bonusbase.prizeType    = (CoinBase.PrizeType)prizeType;
			bonusbase.prizeSubType = (CoinBase.PrizeSubType)prizeSubType;
		}
		return bonusbase;
	}
        
	
	/// <summary>
	/// Dispatches on the collected coin's type. Most branches call SetScoreCoinsUp before
	/// SetCoinsCount and then set a view text; CoinPrize adds no score.
	/// </summary>
	public void OnCoinCollected(CoinBase coin)
	{
		if(coin.cointType == CoinBase.CoinType.Normal)
		{
			// Only normal coins increase CollisionCount.
			gameManager.CollisionCount++;
			scoreManager.SetScoreCoinsUp(1);

			ShowNormalCoin();

			scoreManager.SetCoinsCount();
		}
		else
			switch(coin.cointType)
		{
			case CoinBase.CoinType.BonusCoin1:
												Debug.Log("OnCoinCollected: BonusCoin1");
												scoreManager.SetScoreCoinsUp(2);

												scoreManager.SetCoinsCount();

												ShowBonusCoin();
												break;
			
			case CoinBase.CoinType.CoinWall:	Debug.Log("OnCoinCollected: CoinWall");
												gameManager.WallAction();
												scoreManager.SetScoreCoinsUp(1);

												scoreManager.SetCoinsCount();

												ShowBonusWall();
												break;
			
			case CoinBase.CoinType.CoinGift:	Debug.Log("OnCoinCollected: CoinGift");

												// Spawns four coins of consecutive types starting at
												// CoinWall on the first four extra slots, adding one
												// coin of score for each.
												for(int i = 0;i<4;i++)
												{												
													CoinBase coin_ = CreateCoin((int)CoinBase.CoinType.CoinWall + i, 0,0, ExtraCoinPositionsList[i], ExtraCoinPosition.rotation);
													gameManager.AddCoin(coin_);
					
													scoreManager.SetScoreCoinsUp(1);
													scoreManager.SetCoinsCount();

													ShowBonusGift();
												}
					
												break;
			
			case CoinBase.CoinType.CoinShower:	Debug.Log("OnCoinCollected: CoinShower");

												// Spawns as many normal coins as CoinsShowerCount
												// sets, with one coin of score for each; a count of
												// zero spawns and scores nothing.
												int showercount = gameManager.settings.CoinsShowerCount;

												for(int i = 0;i<showercount;i++)
												{
													// Coin i starts at (-3+i, 10+1.5i, 18), so i=2 gives
													// (-1, 13, 18), a rising diagonal line. Each coin
													// then gets a random tilt of 0 to 89 degrees per
													// axis.
													CoinBase showerCoin = CreateCoin((int)CoinBase.CoinType.Normal,0,0,new Vector3( -3+i, 10 + i * 1.5f , 18 ) , Quaternion.identity);
													showerCoin.transform.localEulerAngles = new Vector3(Random.Range(0,90), Random.Range(0,90),Random.Range(0,90));
													gameManager.AddCoin(showerCoin);
					
													scoreManager.SetScoreCoinsUp(1);
													scoreManager.SetCoinsCount();

													ShowCoinShower();
												}
						
												break;
			
			case CoinBase.CoinType.BonusCoinGiant:
												Debug.Log ("OnCoinCollected: BonusCoinGiant");												
				
												// Spawns one GiantCoin with prize type 1; collecting
												// that coin later runs the GiantCoin branch below,
												// which creates a random prize.
												CoinBase giantcoin = CreateCoin((int)CoinBase.CoinType.GiantCoin, 1,0, new Vector3( 0, 10 , 18 ) , Quaternion.identity);
												gameManager.AddCoin(giantcoin);

												scoreManager.SetScoreCoinsUp(1);
					
												scoreManager.SetCoinsCount();

												ShowBonusGiant();
												break;
			case CoinBase.CoinType.GiantCoin:
												Debug.Log ("OnCoinCollected: GiantCoin");
												prizeManager.GenerateRandomPrize();
												scoreManager.SetScoreCoinsUp(1);
					
												scoreManager.SetCoinsCount();

												ShowBonusGiant();
												break;
			
			case CoinBase.CoinType.XP15:		
			case CoinBase.CoinType.XP30:	
			case CoinBase.CoinType.XP50:		Debug.Log ("OnCoinCollected xp15");
												// Adds 50 for XP50, 30 for XP30 and 15 for XP15.
												scoreManager.SetScoreCoinsUp(coin.cointType == CoinBase.CoinType.XP50 ? 50 : coin.cointType == CoinBase.CoinType.XP30 ? 30 : 15);
					
												scoreManager.SetCoinsCount();
												ShowBonusXP();
												break;
			
			// The coin itself is handed to PrizeManager; no score or text changes here.
			case CoinBase.CoinType.CoinPrize:
				prizeManager.AddPrizeToList(coin);
				break;
			
			default:							Debug.Log ("OnCoinCollected: default " + (int)coin.cointType);break;
		}		
	}

	/// <summary>
	/// The coin text is set on every call, but the flag lets only one DefaultShow be scheduled in
	/// each two-second window.
	/// </summary>
	void ShowNormalCoin()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.Coin);
		if(show == false)
		{
			show = true;
			Invoke("DefaultShow",2);
		}
	}
	void ShowBonusCoin()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.BonusCoin);
	}
	
	void ShowBonusXP()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.BonusXP);
	}
	
	void ShowBonusWall()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.CoinsWall);
	}
	void ShowBonusGift()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.Gift);
	}
	void ShowBonusGiant()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.GiantCoins);
	}
	void ShowCoinShower()
	{
		gameManager.SetViewText(InfoViewManager.ViewText.CoinsShower);
	}
	
 /// <summary>
 /// Set by ShowNormalCoin and cleared by DefaultShow two seconds later.
 /// </summary>
 bool show = false;
	void DefaultShow()
	{
		show = false;
	}
}
