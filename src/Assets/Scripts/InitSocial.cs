/*
 * Declares a component whose Start method is empty, so attaching it does nothing.
 */
using UnityEngine;

public class InitSocial : MonoBehaviour 
{
	void Start () {
	}

}
