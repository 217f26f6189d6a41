/*
 * Connects the scene's managers to SaveManager. Start finds GameManager, SoundManager,
 * CoinManager, ScoreManager and PrizeManager and creates a SaveManager, and both save and load use
 * the managers found there. SaveToUserData writes the score, the prize collection and the coins to
 * the XML file. LoadFromUserData restores state from PlayerPrefs when SaveManager's marker file
 * exists, and otherwise from the XML save, adding coins for time away and recreating the saved
 * coins. It returns false only when neither source was available.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;

public class ReadWriteDataManager : MonoBehaviour {

	private GameManager gameManager;
	private SoundManager soundManager;
	private CoinManager coinManager;
	private SaveManager saveManager;
	private ScoreManager scoreManager;
	private PrizeManager prizeManager;


	// Use this for initialization
	void Start () {
		gameManager= FindObjectOfType(typeof(GameManager)) as GameManager;
		if(gameManager==null)
		{
			Debug.LogError("GameManager is not found!");
		}


		soundManager= FindObjectOfType(typeof(SoundManager)) as SoundManager;
		if(soundManager==null)
		{
			Debug.LogError("SoundManager is not found!");
		}



		coinManager= FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if(coinManager==null)
		{
			Debug.LogError("CoinManager is not found!");
		}


		// SaveManager is a plain class rather than a component, so it is created here instead of
		// being found.
		if(saveManager==null)
		{
			saveManager= new SaveManager();			
		}



		scoreManager= FindObjectOfType(typeof(ScoreManager )) as ScoreManager;
		if(scoreManager==null)
		{
			Debug.LogError("ScoreManager is not found!");
		}

		prizeManager= FindObjectOfType(typeof(PrizeManager )) as PrizeManager;
		if(prizeManager==null)
		{
			Debug.LogError("PrizeManager is not found!");
		}

		
		

	}

	

    /// <summary>
    /// Does nothing without a SaveManager; otherwise it overwrites the save file with the current
    /// score text, the prize collection and every coin in GameManager.CoinsList.
    /// </summary>
    public void SaveToUserData()
      {
		if(saveManager!=null)
		  {
			saveManager.SaveData(gameManager, scoreManager.GetScoreData(), prizeManager.GetPrizeCollection());
		   }

	}


	public bool LoadFromUserData()
	   {

		if(saveManager==null)
		  {
			saveManager= new SaveManager();			
		   }
	   
		bool result=false;

		if(saveManager!=null )
		 {
		   // The marker-file branch takes priority, so PlayerPrefs win even when an XML save also
		   // exists.
		   if(saveManager.Convert())
			 {
		       result=true;
		      
		       LoadFromPlayerPrefs();
		      }
		   else
		   {
		   UserData  _userData= saveManager.LoadData();
		   
		    if(_userData!=null)
		      {
				 result=true;
				 
		          gameManager.Mute=_userData.Mute;                                                                                       
		          gameManager.SetPauseTime(_userData.PauseTime);                   
				// coins
		       
		          ScoreData  scoreData= new ScoreData();
		          scoreData.Level= _userData.Level;
		          // Coins are added for the time the game was closed; see AddCoinsFromTime.
		          scoreData.CoinsCount= AddCoinsFromTime(_userData.CoinsCount, _userData.LastExitTime);

		        scoreData.Score= _userData.Score;
		        scoreManager.SetScoreLoadData(scoreData);
		 
		          if( _userData.Coins.Count>0)
		         {
					    // Each saved coin is recreated at its stored pose by CoinManager, and a
					    // null result is skipped.
					    for(int i=0;i<  _userData.Coins.Count;i++)
					       {
					        CoinData  cData=  _userData.Coins[i];
					        Vector3 pos= new Vector3(cData.PositionX,cData.PositionY,cData.PositionZ);
					        Quaternion rot= new Quaternion(cData.RotationX, cData.RotationY, cData.RotationZ, cData.RotationW);
					        CoinBase cBase= coinManager.CreateCoin( cData.CoinType, cData.PrizeType, cData.PrizeSubType, pos, rot);
					   
					      if(cBase!=null)
							   {
							
							    // soundIsPlay, the disabled particle and
							    // EnableGiantProcessed(true) are applied before AddCoin, so the
							    // coin is registered with these already set.
							    cBase.soundIsPlay=true;
							    cBase.EnableParticle(false);
							    cBase.EnableGiantProcessed(true);
							
					            gameManager.AddCoin(cBase);
					           }
					    }

		        }
		
					// The deserialised collection becomes PrizeManager's static prizeList as it
					// is.
					prizeManager.SetPrizeCollection(_userData.PrizeCollection);
		      }

		    }
		 }





		return result;
	 }



	/// <summary>
	/// Adds one coin for each full 300 seconds since LastExitTime, only when the count is below 40,
	/// and caps the result at 40. For example, 35 coins and 1000 s away gives 35+3 = 38, while 35
	/// coins and 3600 s gives 47, clamped to 40. A count of 40 or more comes back unchanged. The
	/// time string must parse with Convert.ToDateTime, matching the DateTime.Now.ToString() written
	/// by SaveManager.SaveTime.
	/// </summary>
	private string AddCoinsFromTime(string _count, string time)
		{
	      string _result= _count;
	     
	      int _count_cc= System.Convert.ToInt32(_count);

	      if(_count_cc<40)
				{
	           DateTime lastDate = System.Convert.ToDateTime(time);
	          DateTime curDate= DateTime.Now;
	          // The cast drops fractions of a second, and the integer division below drops partial
	          // intervals.
	          int sec_minus= (int)(curDate  - lastDate).TotalSeconds;
	
                    	
	              int _bonus= sec_minus/300;
               		 
				int _new_coins= _count_cc+ _bonus;

               if(_new_coins>40)
                    {
					  _new_coins=40;
					 }

                _result= _new_coins.ToString();
			  
			    }

          return _result;

	   }





	/// <summary>
	/// Reads score and prize counts from PlayerPrefs, hands them to the managers, then deletes the
	/// marker file so the next load uses the XML save.
	/// </summary>
	private void LoadFromPlayerPrefs()
	{
	  Debug.Log("+++++Loading global player prefs++++");
		
       // score data
       
       ScoreData  scoreData= new ScoreData();
       scoreData.Level= PlayerPrefs.GetInt("Level", 1).ToString();
       scoreData.CoinsCount= PlayerPrefs.GetInt("CoinsCount", 30).ToString();
       // Score is stored as a bare number without "/max"; SetScoreLoadData appends the level
       // maximum in that case.
       scoreData.Score= PlayerPrefs.GetInt("Score", 0).ToString();
       scoreManager.SetScoreLoadData(scoreData);


      // player prefs prize collection

		int k=0;
		int i=0;

		string  strprefs= string.Empty;

		PrizeRootTypeList collectionList= new PrizeRootTypeList();

		for(k=0;k<10;k++)
		 {

			for(i=0;i<4;i++)
	        {
			  // Keys are prize{type}_{subtype} with both numbers zero-based, such as prize3_1 for
			  // the second subtype of type 3; missing keys read as 0.
			  strprefs= "prize"+k.ToString()+"_"+i.ToString();
			  switch(i)
			  {
			  case 0: collectionList.SubTypeList[k].SubType1List= PlayerPrefs.GetInt(strprefs); break;
			  case 1: collectionList.SubTypeList[k].SubType2List= PlayerPrefs.GetInt(strprefs); break;
			  case 2: collectionList.SubTypeList[k].SubType3List= PlayerPrefs.GetInt(strprefs); break;
			  case 3: collectionList.SubTypeList[k].SubType4List= PlayerPrefs.GetInt(strprefs); break;
			  }
			 		}
			}


		prizeManager.SetPrizeCollection(collectionList);
		
		if(saveManager!=null)
		  {
		   saveManager.DeleteData();
		  }
	}

}
