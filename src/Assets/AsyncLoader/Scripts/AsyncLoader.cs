/*
 * Starts loading the MainGame scene asynchronously as soon as the object starts, and the coroutine
 * waits until the load finishes.
 */
using UnityEngine;
using System.Collections;

public class AsyncLoader : MonoBehaviour 
{
	public GameObject PlayHavenManagerRequester;
	public GameObject PlayHavenManagerRequester_moregames;
	

	void Awake()
	{
	}	
			
	IEnumerator Start()
	{
		AsyncOperation async = Application.LoadLevelAsync("MainGame");
		yield return async;
	}	
	void Update()
	{
	}		
	
	
}
