/*
 * Root object that SaveManager writes to and reads from UserData.xml with XmlSerializer; its
 * public fields hold the saved game state.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UserData
{
  public bool Mute;
  public float PauseTime;
  public string Level;
  public string LastExitTime;
  public string  CoinsCount;
  public string Score;
  public PrizeRootTypeList  PrizeCollection  ;
  public List<CoinData> Coins = new List<CoinData>();
  public bool IsFirstPlay = true;
  
  public bool Notification;
}
