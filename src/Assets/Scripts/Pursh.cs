/*
 * Logs the chosen coin pack as an error-level message when pressed; PurchCoin lists the four pack
 * choices.
 */
using UnityEngine;

public class Pursh : MonoBehaviour {

	public PurchCoin purchCoin;	
	
	
	public void SetPress()
	{
		switch(purchCoin)
		{
		case PurchCoin.One:
            
            Debug.LogError("->ONE<-");
			break;    	
		case PurchCoin.Two:
            
            Debug.LogError("->TWO<-");
			break;       
		case PurchCoin.Three:
            
            Debug.LogError("->THREE<-");
			break;  
		case PurchCoin.Four:
            Debug.LogError("->FOUR<-");
			break;      
		}
	}
    
}

public enum PurchCoin
{
	One,
	Two,
	Three,
	Four
}
