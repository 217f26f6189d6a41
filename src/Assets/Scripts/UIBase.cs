using UnityEngine;

public class UIBase : MonoBehaviour 
{
	//The element's rectangle on the screen
	public Rect RectElement;
}
