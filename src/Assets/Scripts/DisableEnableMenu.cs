/*
 * Sets the saved rateCounter preference from rateCounterAtNormal, then activates every object in
 * OpenMenu and deactivates every object in ClosedMenu. Closing runs second, so an object in both
 * lists ends up inactive.
 */
using UnityEngine;

public class DisableEnableMenu : MonoBehaviour {

	//==============================================
	//Recursos: - שולט  על התפריטים של הכעס במוצר 
	//==============================================
	
	public enum ActionState
	{
		Enable,
		Disable		
	}	
	
	public ActionState actionState;	

	public GameObject[] OpenMenu;

	public GameObject[] ClosedMenu;

	
	private void SetPress()
	{
		PlayerPrefs.SetInt("rateCounter",PlayerPrefs.GetInt("rateCounterAtNormal"));
	
		if(OpenMenu.Length > 0)
		{			
			foreach(GameObject currItem in OpenMenu)
			{
				currItem.SetActive(true);		
			}
		}
		
		if(ClosedMenu.Length > 0)
		{			
			foreach(GameObject currItem in ClosedMenu)
			{
				currItem.SetActive(false);		
			}	
		}	
        
	}
    
}
