/*
 * Registers itself as instance on each enable and shows NotifyOn or NotifyOff to match
 * GameManager's notification setting.
 */
using UnityEngine;

public class MenuPanelView : MonoBehaviour 
{
    public static MenuPanelView instance;
    public GameObject NotifyOn;
    public GameObject NotifyOff;

	void OnEnable()
	{
		instance = this;

        // Without GameManager both indicators are left as they are.
        if (GameManager.instance)
        {
            if(NotifyOn)
                NotifyOn.SetActive(GameManager.instance.Notification);
            if(NotifyOff)
                NotifyOff.SetActive(!GameManager.instance.Notification);
        }
	}
}
