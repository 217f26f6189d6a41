/*
 * Flat snapshot of one coin for the XML save: its type, prize type and subtype, world position and
 * rotation quaternion.
 */
using UnityEngine;

[System.Serializable]
public class CoinData {
  public string  CoinName;
  public  int CoinType; 
  public int PrizeType;
  public int PrizeSubType;
  public float PositionX;
  public float PositionY;
  public float PositionZ;
  public float RotationX;
  public float RotationY;
  public float RotationZ;
  public float RotationW;
}
