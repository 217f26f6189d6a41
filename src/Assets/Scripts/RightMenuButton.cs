using UnityEngine;

public class RightMenuButton : MonoBehaviour {

	//==============================================
	//Recursos: - שולט  על כפתורי תפריט
	//==============================================

	public enum RB_State
	{
		FreeGames,
		MoreCoins
	}
	
	public RB_State state;	

	/// <summary>
	/// FreeGames does nothing, and MoreCoins logs an error-level message; no other action is taken
	/// for either state.
	/// </summary>
	public void SetPress()
	{
		switch(state)
		{
		case RB_State.FreeGames:
					break;		

		case RB_State.MoreCoins:
					Debug.LogError("MORE COINS");
					break;								
		}
	}
}
