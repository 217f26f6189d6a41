/*
 * Counts of the four subtypes collected for one prize type; AddPrize caps each count at 4.
 */
using UnityEngine;

public class PrizeSubTypelist 
{
	public int SubType1List;
	public int SubType2List;
	public int SubType3List;
	public int SubType4List;
	
	public PrizeSubTypelist()
	 {
	
	 }
}
