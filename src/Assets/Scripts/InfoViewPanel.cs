using UnityEngine;

public class InfoViewPanel : MonoBehaviour {

	//==============================================
	//Recursos: - שולט  על פאנל תצוגת מידע ר
	//==============================================
	
	public static bool g_fShow = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// g_fShow is true before any panel is enabled; with several panels, the one toggled last
	/// decides.
	/// </summary>
	void OnEnable()
	{
		g_fShow = true;
	}
	void OnDisable()
	{
		g_fShow = false;
	}
}
