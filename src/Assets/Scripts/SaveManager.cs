/*
 * Reads and writes the game state as XML in UserData.xml under Application.persistentDataPath.
 * CreateData flattens the mute flag, pause time, score text, prize collection and every coin in
 * CoinsList into a UserData and replaces the file. LoadData deserialises the file back, or returns
 * null when no file exists. A separate marker file, Convert.txt, is checked by Convert and removed
 * by DeleteData.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

public class SaveManager 
{
	
	private static SaveManager _saveManager;
	private GameManager gameManager;
	private CoinManager coinManager;
	
	// Use this for initialization
	public SaveManager()
      {
	   }
	
	public static SaveManager saveManager
	{
		get { return _saveManager;}
	}

	public  void  SaveData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
	{
	   this.CreateData(manager, scoreData, prizeList); 
	}

	/// <summary>
	/// Returns null when the save file is absent, and the caller treats that as nothing to load.
	/// </summary>
	public   UserData   LoadData()
    {
		   
		UserData _loaded_User= null; 
		
		if(File.Exists(savePath))
		{
            StreamReader streamRead = new StreamReader(savePath);
		    string textString = streamRead.ReadToEnd();
		    streamRead.Close();

		    XmlSerializer serializer = new XmlSerializer(typeof(UserData));
		    _loaded_User = (UserData)serializer.Deserialize(new StringReader(textString));
		    // the collection's constructor already holds ten lists: keep the ten that were read
		    _loaded_User.PrizeCollection.SubTypeList.RemoveRange(0, _loaded_User.PrizeCollection.SubTypeList.Count - 10);
		}
	
			return _loaded_User;
		
	  }


	private static string savePath
	{
		get
		{
		   return Path.Combine(Application.persistentDataPath, "UserData.xml");
		}
	}


     /// <summary>
     /// True until the first SaveData call writes UserData.xml.
     /// </summary>
     public  bool FirstPlay()
	 {
		return  !File.Exists(savePath);
	 }

	
	/// <summary>
	/// Each coin is stored with its enum values as ints and its world pose, named "Coin 0", "Coin
	/// 1" and so on; File.CreateText replaces the whole file on every save.
	/// </summary>
	private  void CreateData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
	{
		UserData  _userData= new UserData();
		
		_userData.Mute= manager.Mute;
		
		_userData.PauseTime= manager.GetPauseTime();

		_userData.Level= scoreData.Level;

		// Local time as text, which AddCoinsFromTime parses back to measure the time away.
		_userData.LastExitTime=  SaveTime();
		_userData.CoinsCount=  scoreData.CoinsCount;

		_userData.Score=  scoreData.Score;
		_userData.PrizeCollection= prizeList;
		
		if(manager.CoinsList.Count>0)
		{
		  for(int i=0;i<manager.CoinsList.Count;i++)
		   {
			 CoinData cdata = new CoinData();
	
			  cdata.CoinName= "Coin "+i.ToString();
	
			 cdata.CoinType=(int) manager.CoinsList[i].cointType;
			 cdata.PrizeType= (int) manager.CoinsList[i].prizeType;
		     cdata.PrizeSubType=(int) manager.CoinsList[i].prizeSubType;
				  
			 Vector3 pos= manager.CoinsList[i].transform.position;	  
			 cdata.PositionX= pos.x;
			 cdata.PositionY= pos.y;
			 cdata.PositionZ= pos.z;

			 Quaternion rot= manager.CoinsList[i].transform.rotation;								   
			 cdata.RotationX= rot.x;
			 cdata.RotationY= rot.y;
			 cdata.RotationZ= rot.z;
			 cdata.RotationW= rot.w;

             if(cdata!=null)
				{
			 	 _userData.Coins.Add(cdata);
				}
                  
		   }
		
		 }
		
		if(_userData!=null)
		{
			StringWriter stringWriter= new StringWriter();
			new XmlSerializer(typeof(UserData)).Serialize(stringWriter, _userData);

            StreamWriter streamWriter = File.CreateText(savePath);
            
		    streamWriter.Write(stringWriter.ToString());
            streamWriter.Close();
		
		 }
		
		
	}

	/// <summary>
	/// Marker file whose presence makes ReadWriteDataManager load from PlayerPrefs once.
	/// </summary>
	private static string convertPath
	{
		get
		{
			return Path.Combine(Application.persistentDataPath, "Convert.txt");
		}
	}


	public bool  Convert()
	{
		return File.Exists(convertPath);
	}

	public void DeleteData()
	{
		if(File.Exists(convertPath))
        {
			File.Delete(convertPath);
		}

	}




	private string SaveTime()
	{
		return System.DateTime.Now.ToString();
	}
	
	
}
