/*
 * Keeps level, coin count and level progress in three UI Text labels. Every update parses the
 * label text, changes it and writes it back. The Score label holds "coins/levelMax",
 * currentLevelMaxCoins mirrors levelMax, and SetScoreTexture turns progress within the current
 * level into the ScoreTexture fill. SetScoreLoadData sets currentLevelMaxCoins, so it has to run
 * before coin updates, and GetScoreData hands the label text back for saving.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager instance;
	
	public UnityEngine.UI.Text CoinsCount;
	public UnityEngine.UI.Text Level;
	public UnityEngine.UI.Text Score;
	public UnityEngine.UI.Image ScoreTexture;
	public float MaxScaleScoreTexture;
	
	// score mode
	private int currentLevelMaxCoins;
	private int oldLevelMaxCoins;
	private InfoViewManager infoViewManager;
	/// <summary>
	/// Number of true results from isBasicLevel in the current level; it is reset on level-up.
	/// </summary>
	private int nGiantCount=0;
	private int targetStartScore=100;
	 

	// Use this for initialization
	void Awake()
	{
		instance=this;

		infoViewManager= FindObjectOfType(typeof(InfoViewManager)) as InfoViewManager;
		if(infoViewManager==null)
		{
			Debug.LogError("InfoViewManager is not found!");
		}

	}

	// Use this for initialization
	void Start () {
		// Invoked by name after one second; InitLevelBar parses the Score label, so the label must
		// hold "coins/max" by then.
		this.Invoke("InitLevelBar", 1.0f);
	}

	private void InitLevelBar()
	{
		string currScore= Score.text;
  
     	string _coins= currScore.Substring(0, currScore.IndexOf("/"));
		string _coinsMax=  currScore.Substring(currScore.IndexOf("/")+1, currScore.Length-currScore.IndexOf("/")-1);

		this.SetScoreTexture( System.Convert.ToInt32(Level.text), System.Convert.ToInt32(_coins), System.Convert.ToInt32(_coinsMax));
	}

	/// <summary>
	/// Increments the Level label and returns the new level, or 0 when the label is missing.
	/// </summary>
	private int SetLevel()
	{
		int nLevel=0;
		if(Level)
		{
		  int _level= System.Convert.ToInt32(Level.text);
		  _level++;

		  nLevel=_level;

		  Level.text= _level.ToString();

		}
		else
		{
		  Debug.LogError("Level Label is not assigned!");
		}

		return nLevel;
	}


	/// <summary>
	/// Adds _count to the coins part of the Score label, redraws the bar and levels up once coins
	/// reach the level maximum. For example, "95/100" plus 7 becomes "102/100" and triggers
	/// LevelUp, which keeps 102 as the new coin total.
	/// </summary>
	public void SetScoreCoinsUp(int _count)
	{
	   if(Score)
		{
		   string currScore= Score.text;
  
		   string _coins= currScore.Substring(0, currScore.IndexOf("/"));
	
	   		int _coins_add= System.Convert.ToInt32(_coins);

		  

		   	if(_count>3)
				{
					    Debug.Log("&&&&&& COINS : <"+_coins_add+"> {"+ (_coins_add+_count)+"}");
				}
	
	   		_coins_add+= _count;

	   		this.SetScoreTexture(System.Convert.ToInt32(Level.text), _coins_add, currentLevelMaxCoins);
	
	   		Score.text = _coins_add.ToString()+"/"+currentLevelMaxCoins;
	
	 		if(_coins_add>=currentLevelMaxCoins)
	 		{
			 nGiantCount=0;
	   		 this.LevelUp(_coins_add, currentLevelMaxCoins);
	  		 infoViewManager.ViewLevelUp();
	  		
	  		}
	
		}
		else
		{
		  Debug.LogError("Score Label is not assigned!");
		}
	}

	public void SetCoinsCount()
	{
	   if(CoinsCount)
		{
		  int _count= System.Convert.ToInt32(CoinsCount.text);
		  _count++;
		  
		  CoinsCount.text=_count.ToString();
		}
		else
		{
		  Debug.LogError("CoinsCount Label is not assigned!");
		}
	}


  /// <summary>
  /// Adds a bulk amount to the coin counter; PrizeManager calls it when a prize is sold.
  /// </summary>
  public void SetPartyCoinsCount(int _count)
	{
	   if(CoinsCount)
		{
		  int count_curr= System.Convert.ToInt32(CoinsCount.text);
		  count_curr+=_count;
		  
		  CoinsCount.text= count_curr.ToString();
		}
		else
		{
		  Debug.LogError("CoinsCount Label is not assigned!");
		}
	}

	

	public int GetCoinsCount()
	  {		
		  return (System.Convert.ToInt32(CoinsCount.text));
	   }

	public int GetLevelMaxCoinsCount()
	  {
		return this.currentLevelMaxCoins;
	  }

   /// <summary>
   /// A null scoreData resets the labels to level 1, 30 coins and "0/100". Otherwise the labels are
   /// taken as given, and a Score without "/" makes Substring throw, so the catch appends the
   /// computed maximum. With currentLevelMaxCoins still 0 at level 1, "40" becomes "40/100".
   /// </summary>
   public void SetScoreLoadData(ScoreData scoreData)
	{
	    if(scoreData!=null)
	      {

		 	Level.text= scoreData.Level;
		    CoinsCount.text= scoreData.CoinsCount;
		    Score.text= scoreData.Score;
		 
		     try
				{
				  string _circletocheck= Score.text.Substring(0, Score.text.IndexOf("/"));
				}

		      catch
		     {
				  int _nlevel= CalculateLevelCoins( System.Convert.ToInt32(Level.text));
				  Score.text=  Score.text+"/"+ _nlevel.ToString();

				}
		 


		   }
		   
		   else
		   {
		    Level.text="1";
			Debug.LogError("^^CHANGED HERE^^");
		    CoinsCount.text="30";
		    Score.text="0/100";
		    }
		  


		    string currScore= Score.text;
  
		    string _coins= currScore.Substring(0, currScore.IndexOf("/"));
		    string _coinsMax=  currScore.Substring(currScore.IndexOf("/")+1, currScore.Length-currScore.IndexOf("/")-1);
		 
		    int _scoreResult= System.Convert.ToInt32(_coins);
		
		    // currentLevelMaxCoins is taken from the label rather than recomputed, so the saved
		    // text decides it.
		    currentLevelMaxCoins= (System.Convert.ToInt32(_coinsMax));

		    this.SetScoreTexture(System.Convert.ToInt32(Level.text), _scoreResult, currentLevelMaxCoins);
		
		

	}


   public ScoreData   GetScoreData()
	{
		ScoreData _scoreData = new ScoreData();
		
		_scoreData.Level=Level.text;		
		_scoreData.CoinsCount=CoinsCount.text;
		_scoreData.Score=Score.text;
		
		return _scoreData;
		
	}





	/// <summary>
	/// The fill is progress inside the current level: (coins − previous max) / (levelCoins −
	/// previous max). At level 2 with max 203 the previous max is 203−100−3 = 100, so 150 coins
	/// fill (150−100)/103 ≈ 0.49.
	/// </summary>
	private void SetScoreTexture(int level, int coins, int levelCoins)
	{
		oldLevelMaxCoins= CalculateOldMaxCoinsCount(level);
		float curr_coins= coins- oldLevelMaxCoins;
		float level_max= levelCoins- oldLevelMaxCoins;
		
		ScoreTexture.fillAmount= curr_coins/level_max;
		
	}

	/// <summary>
	/// The next maximum is computed before SetLevel and before currentLevelMaxCoins changes,
	/// because CalculateLevelCoins builds on the old maximum: from level 1 at 100 it gives
	/// 100+100+3 = 203 for level 2.
	/// </summary>
	private void LevelUp(int count, int currentLevelCoins)
	{
	  int currentLevel= CalculateLevelCoins(System.Convert.ToInt32(Level.text)+1);

	  int _levelup= this.SetLevel();

	  Score.text= count.ToString()+"/"+ currentLevel.ToString();
	  currentLevelMaxCoins= currentLevel;
	  
      this.SetScoreTexture(_levelup, count, currentLevel);

       if(SoundManager.instance)
		   {
		     SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_Levelup, this.transform.position);
		    }
		    
	}
	
	/// <summary>
	/// Next-level maximum is the current maximum + 100 + 3 × (level − 1). Starting from 100, level
	/// 2 gives 203, level 3 gives 309 and level 4 gives 418.
	/// </summary>
	private int CalculateLevelCoins(int level)
	{
		int levelCoins=0;
		
		int step=3;
		int ladderCoins=0;
		int levelStart= 100;
		
		for(int i=1;i<level;i++)
		{
		  ladderCoins+=step;
		}
		
		levelCoins= this.currentLevelMaxCoins+ levelStart+ ladderCoins;
	
	 return levelCoins;
	
	}


	/// <summary>
	/// Undoes CalculateLevelCoins for the same level: it subtracts 100 + 3 × (level − 1) from the
	/// current maximum to get the previous level's maximum.
	/// </summary>
	private int CalculateOldMaxCoinsCount(int level)
	{
		int oldLevelCoins=0;
		
		int step=3;
		int ladderCoins=0;
		int levelStart= 100;
		
		for(int i=1;i<level;i++)
		{
		  ladderCoins+=step;
		}
		
		oldLevelCoins= this.currentLevelMaxCoins- levelStart- ladderCoins;
	
	 return oldLevelCoins;
	
	}






    /// <summary>
    /// Returns false once the level maximum reaches 310, so from the starting values only levels 1
    /// to 3 (maxima 100, 203 and 309) qualify. Otherwise it rolls Random.Range(0,3), which yields
    /// 0, 1 or 2, and returns true on a 1, at most four times per level as counted in nGiantCount.
    /// </summary>
    public bool isBasicLevel()
	{
		if(currentLevelMaxCoins>=310)
		    return false;
		
				int rand= Random.Range(0,3);

					if(rand==1 && nGiantCount< 4)
		            	{
			 	 		  nGiantCount++;
			 		 	 return true;
			    		}

				return false;
	}


}
