using UnityEngine;

public class WeelButton : MonoBehaviour {

	public enum Init
	{
		Start,
		Stop		
	}	
	public Init init;	

	/// <summary>
	/// Sends this button's Start or Stop value to SpinWeelManager when an instance exists.
	/// </summary>
	public void SetPress()
	{
		if(SpinWeelManager.instance)
			SpinWeelManager.instance.SetState(init);
		
	}
    
}
