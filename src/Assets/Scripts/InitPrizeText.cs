/*
 * Caches the GUIText in Start. SetText then writes a fixed message, and does nothing before Start
 * or when no GUIText is present.
 */
using UnityEngine;

public class InitPrizeText : MonoBehaviour 
{
	GUIText component = null;
	// Use this for initialization
	void Start () 
	{		
		component = GetComponent<GUIText>();
	}
	public void SetText()
	{
		if(component)
		{
			component.text ="You won XXXX prize! Collect them all" ;
		}
	}
}
