using UnityEngine;

public class SpinWeelManager : MonoBehaviour {

	public static SpinWeelManager instance;

	//The wheel that turns
	public Transform Weel;
	//Coins of each sector, counted from angle 0
	public int[] SectorCoins = { 5, 10, 15, 20, 25, 30, 40, 50 };
	//Degrees per second
	public float Speed = 360.0f;

	private bool ready = false;
	private bool spinning = false;
	private float angle = 0.0f;

	void Awake()
	{
		instance = this;
		if (Weel == null)
		{
			Debug.LogError("Weel is not assigned!");
		}
	}

	public void InitWeelMode()
	{
		ready = true;
		spinning = false;
	}

	public void SetState(WeelButton.Init init)
	{
		switch(init)
		{
		case WeelButton.Init.Start:
			if(ready)
			{
				ready = false;
				spinning = true;
			}
			break;
		case WeelButton.Init.Stop:
			if(spinning)
			{
				spinning = false;
				int sector = (int)(angle / (360.0f / SectorCoins.Length));
				Debug.Log("Spin wheel: sector " + sector + ", " + SectorCoins[sector] + " coins");
				if(ScoreManager.instance)
					ScoreManager.instance.SetPartyCoinsCount(SectorCoins[sector]);
				gameObject.SetActive(false);
			}
			break;
		}
	}

	void Update()
	{
		if(spinning)
		{
			angle = (angle + Speed * Time.deltaTime) % 360.0f;
			Weel.localEulerAngles = new Vector3(0, 0, angle);
		}
	}
}
