using UnityEngine;

public class SellPrize : MonoBehaviour 
{	
	[HideInInspector]
	public int Type = 0;	
	[HideInInspector]
	public int SubType = 0;	
		
	/// <summary>
	/// Sends the hidden Type and SubType to the PrizeManager singleton, only when an instance
	/// exists.
	/// </summary>
	public void SetPress()
	{
        if(PrizeManager.instance)
            PrizeManager.instance.SellPrize(Type,SubType);
    }
}
