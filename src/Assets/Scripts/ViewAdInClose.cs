using UnityEngine;

public class ViewAdInClose : MonoBehaviour {


	/// <summary>
	/// Shared by all instances. The first disable anywhere only sets it; every later disable
	/// activates freeCoinAlert.
	/// </summary>
	public static bool  g_firstRun = false;

	public GameObject freeCoinAlert;
    void OnDisable()
	{
        Debug.LogError("***AD MANAGER INSTANCE***");
		if(!g_firstRun)
		{

			g_firstRun = true;
			return;
		}
		freeCoinAlert.SetActive(true);
	}

}
