/*
 * Writes the name of a prize type into the Text on the same object, using the type as an index
 * into PrizeNames.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdentTextLabel : MonoBehaviour 
{
	//Prize type names
	public string[] PrizeNames;

	public void SetText(int type)
	{
		GetComponent<Text>().text = PrizeNames[type];
	}
}
