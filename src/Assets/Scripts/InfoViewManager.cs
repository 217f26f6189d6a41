/*
 * Shows short messages in one label and shows the level-up view for a while, then hides it again.
 */
using UnityEngine;

public class InfoViewManager : MonoBehaviour 
{
	public enum ViewText
	{
		Coin,
		BonusCoin,
		BonusXP,
		CoinsWall,
		Gift,
		GiantCoins,
		CoinsShower
	}

	//Message label
	public UnityEngine.UI.Text InfoText;
	//Level up view
	public GameObject LevelUp;

	/// <summary>
	/// Indexed by the ViewText value, so both must stay in the same order: CoinsWall is 3 and gives
	/// "Coins Wall".
	/// </summary>
	public string[] Messages = { "Coin", "Bonus Coin", "Bonus XP", "Coins Wall", "Gift", "Giant Coins", "Coins Shower" };

	void Awake()
	{
		if (InfoText == null)
		{
			Debug.LogError("InfoText is not assigned!");
		}
		if (LevelUp == null)
		{
			Debug.LogError("LevelUp is not assigned!");
		}
	}

	public void SetViewText(ViewText viewText)
	{
		InfoText.text = Messages[(int)viewText];
	}

	public void ViewLevelUp()
	{
		LevelUp.SetActive(true);

		// The view stays open as long as the level-up sound, or for 3 seconds when there is no
		// SoundManager.
		float pause = (SoundManager.instance != null) ? SoundManager.instance.GetLevelUpSoundLength() : 3.0f;
		Invoke("CloseLevelUp", pause);
	}

	void CloseLevelUp()
	{
		LevelUp.SetActive(false);
	}
}
