/*
 * Shows a collected prize. It sets a 2D picture by prize number and spawns a static copy of the
 * prize object. Both are dismissed when the prize sound ends, or after three seconds without a
 * SoundManager. Its children are hidden while the game is in ViewMenu.
 */
using UnityEngine;

public class PrizeCollectView : MonoBehaviour 
{
    public ViewPrizeTexture PrizeTexture;
    public UnityEngine.UI.Image TargerTexture;
    private GameObject prize;
	void OnEnable()
	{
		//Check source link
		if (TargerTexture == null)
		{
			Debug.LogError("Target Texture is not assigned!");
		}
    }

    /// <summary>
    /// Only numbers 1 to 10 change the picture; any other number leaves the previous sprite.
    /// </summary>
    public void VievPrizeTexture(int number, GameObject _prize)
    {
        switch (number)
        {
            case 1: TargerTexture.sprite = PrizeTexture.TexturePrize1;
                break;
            case 2: TargerTexture.sprite = PrizeTexture.TexturePrize2;
                break;
            case 3: TargerTexture.sprite = PrizeTexture.TexturePrize3;
                break;
            case 4: TargerTexture.sprite = PrizeTexture.TexturePrize4;
                break;
            case 5: TargerTexture.sprite = PrizeTexture.TexturePrize5;
                break;
            case 6: TargerTexture.sprite = PrizeTexture.TexturePrize6;
                break;
            case 7: TargerTexture.sprite = PrizeTexture.TexturePrize7;
                break;
            case 8: TargerTexture.sprite = PrizeTexture.TexturePrize8;
                break;
            case 9: TargerTexture.sprite = PrizeTexture.TexturePrize9;
                break;
            case 10: TargerTexture.sprite = PrizeTexture.TexturePrize10;
                break;
        }
        if (_prize)
        {
            // The copy is placed at a fixed point and has CoinBase, Rigidbody, MeshCollider and
            // its children removed, so it neither falls nor acts as a coin.
            prize = Instantiate<GameObject>(_prize);
            prize.transform.position = new Vector3(0, 12, 13);
            prize.transform.rotation = Quaternion.identity;
            if (prize.GetComponent<CoinBase>() != null)
                Destroy(prize.GetComponent<CoinBase>());
            if (prize.GetComponent<Rigidbody>() != null)
                Destroy(prize.GetComponent<Rigidbody>());
            if (prize.GetComponent<MeshCollider>() != null)
                Destroy(prize.GetComponent<MeshCollider>());
            foreach (Transform child in prize.transform)
            {
                Destroy(child.gameObject);                               
            }
        }

        // The view stays open for the length of the prize sound, or 3 seconds without a
        // SoundManager.
        float pause = (SoundManager.instance != null) ? SoundManager.instance.GetPrizeSoundLength() : 3.0f;
        Invoke("CloseView", pause);
    }
    void Update()
    {
        //only visible if you play
        foreach (Transform child in transform)
            child.gameObject.SetActive(GameManager.instance.gameMode != GameManager.GameMode.ViewMenu);
    }
    /// <summary>
    /// Destroys the spawned copy, if any, and hides the view.
    /// </summary>
    void CloseView()
    {
        if (prize)
            Destroy(prize);
        gameObject.SetActive(false);
    }
}

/// <summary>
/// One sprite per prize number, 1 to 10.
/// </summary>
[System.Serializable]
public class ViewPrizeTexture
{
    public Sprite TexturePrize1;
    public Sprite TexturePrize2;
    public Sprite TexturePrize3;
    public Sprite TexturePrize4;
    public Sprite TexturePrize5;
    public Sprite TexturePrize6;
    public Sprite TexturePrize7;
    public Sprite TexturePrize8;
    public Sprite TexturePrize9;
    public Sprite TexturePrize10;
}
