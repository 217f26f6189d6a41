/*
 * Handles menu buttons by acting on the configured ButtonState. Back and coinskey switch panels,
 * Facebook opens a profile link and the notify buttons swap their counterpart and update the
 * notification setting through GameManager; the other states do nothing.
 */
using UnityEngine;

public class MenuPanelButton : MonoBehaviour {

	//==============================================
	//Recursos: - שולט  על כפתורי תפריט
	//==============================================

	public enum ButtonState
	{
		Back,
		coinskey,
		Facebook,	
		MoreGames,		
		GameCenter,			
		NotifyOn,	
		NotifyOff,
		RemoveAds,
		Restore
	}
	
	public ButtonState buttonState;	

	public GameObject[] OpenMenu;

	public GameObject[] ClosedMenu;
	
	void Awake()
	{	
	}		
	public void SetPress()
	{
		switch(buttonState)
		{
			case ButtonState.Back:
				ShowAndHideUIPanels();
				break;
            
            case ButtonState.coinskey:
				ShowAndHideUIPanels();
				break;
            
            
			case ButtonState.Facebook:
				Application.OpenURL("fb://profile/100000000000000");
				break;			
			case ButtonState.GameCenter:	
				break;
			case ButtonState.MoreGames:				
				break;		
			case ButtonState.NotifyOn:
				// Pressing NotifyOn hides itself, shows NotifyOff and turns notifications off; the
				// NotifyOff case below reverses this.
				if(MenuPanelView.instance) 
				{				
					MenuPanelView.instance.NotifyOn.SetActive(false);		
					MenuPanelView.instance.NotifyOff.SetActive(true);
					GameManager.instance.setNotification(false);
				}
				break;			
			case ButtonState.NotifyOff:	
				if(MenuPanelView.instance)			
				{			
					MenuPanelView.instance.NotifyOn.SetActive(true);
					MenuPanelView.instance.NotifyOff.SetActive(false);					
					GameManager.instance.setNotification(true);
				}
				break;		

			case ButtonState.RemoveAds:	
				if(MenuPanelView.instance) 
				{				
				}
				break;			
			case ButtonState.Restore:	
				if(MenuPanelView.instance) 
				{
				}
				break;                
		}	
	}
	/// <summary>
	/// Only Back copies rateCounterAtNormal into rateCounter. The OpenMenu list is activated first
	/// and ClosedMenu is deactivated second, so an object in both lists ends up inactive.
	/// </summary>
	private void ShowAndHideUIPanels()
	{			      		
		
		if(buttonState == ButtonState.Back)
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
