/*
 * Keeps a static reference to itself, set in Awake, that other scripts reach through instance.
 */
using UnityEngine;

public class UIManager : MonoBehaviour 
{
	public static UIManager instance;

	void Awake()
	{
		instance = this;
	}
}
