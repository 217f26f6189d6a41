/*
 * Makes one prize slot in the view panel clickable. A click needs a collider on this object, and
 * it forwards the slot's type and subtype numbers, its transform and its object name to the
 * panel's InitPrizePanelData.
 */
using UnityEngine;

public class IdentPrizeInPanel : MonoBehaviour 
{	
	public enum PrizeType
	{
		Prize1 = 0,
		Prize2 = 1,
		Prize3 = 2,
		Prize4 = 3,
		Prize5 = 4,
		Prize6 = 5,
		Prize7 = 6,
		Prize8 = 7,
		Prize9 = 8,
		Prize10 = 9,
	};
	public enum PrizeSubType
	{
		PrizeSub_1 = 0,
		PrizeSub_2 = 1,
		PrizeSub_3 = 2,
		PrizeSub_4 = 3,
	};
	public PrizeType prizeType;
	public PrizeSubType prizeSubType;
	/// <summary>
	/// Never read in the code shown.
	/// </summary>
	private bool fSet = false;

	public void  OnMouseDown()
	{
		// The enums are cast to int, so their order must match the panel's type and subtype
		// indexes.
		Debug.Log("Prize--" + (int)prizeType + "--" + prizeSubType);
		
		if (InitPrizePanelData.instance)
		{
			InitPrizePanelData.instance.IdentSelectedPrize((int)prizeType, (int)prizeSubType, transform, this.gameObject.name);
		}
	}
}
