/*
 * Text of the three score labels, carried between ScoreManager and the save; Score is normally
 * "coins/levelMax".
 */
using UnityEngine;

public class ScoreData  
{
   public string Level;
   public string CoinsCount;
   public string Score;
   
}
