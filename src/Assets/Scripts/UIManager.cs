using UnityEngine;

public class UIManager : MonoBehaviour 
{
	public static UIManager instance;

	//Resolution the UI is laid out for
	public Vector2 TargetResolution = new Vector2(1280, 720);

	void Awake()
	{
		instance = this;
	}
}
