/*
 * Runs the prize collection view. On activation it reads the prize counts from PrizeManager. For
 * each of the ten prize types it writes the four subtype counts into labels and lights one bonus
 * marker per complete set. It then selects the first slot. Selecting a slot, either here or
 * through IdentPrizeInPanel clicks, highlights that slot's background, sets the label text, shows
 * or hides the sell button by its count, and picks the large prize image from the slot's object
 * name. The view sets GameManager to ViewMenu in Start and back to Playing when it is disabled.
 * The ItemPanel wiring must supply ten panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitPrizePanelData : MonoBehaviour 
{
    /// <summary>
    /// Forty sprites, four per prize type in type order; SetPrizeScreen indexes them by name.
    /// </summary>
    public Sprite[] prizesImages;
	/// <summary>
	/// Set in Awake so prize slots can reach this view.
	/// </summary>
	public static InitPrizePanelData instance;
	
	//Used for create played items numbers in view menu
	public ItemPanelCollection itemPanelCollection;
	
	//Used for findind colliders prizes of panel
	public ItemPrize[] itemPrizes;

	
	/// <summary>
	/// Snapshot of per-type subtype counts, refreshed on every Init.
	/// </summary>
	private PrizeRootTypeList prizeTypeList;
	
	/// <summary>
	/// Found in Awake; Init uses it, while IdentSelectedPrize uses PrizeManager.instance.
	/// </summary>
	private PrizeManager prizeManager;

    /// <summary>
    /// The Image that shows the selected prize's large picture.
    /// </summary>
    public Image DrawText;

    //Stores panel that you are intend to identify
    public IdentPrizeInPanel SelectedPrize;
	
	private float maxCameraZpos = 124.0f;

	private float maxControllerYpos = 400.0f;
		
	private GameObject selectedPrize;
	
	/// <summary>
	/// The currently shown subtype highlight, kept so the next selection can hide it.
	/// </summary>
	private GameObject viewTextBackground;
	
	/// <summary>
	/// Its IdentTextLabel receives the selected type number.
	/// </summary>
	public GameObject ViewText;
	
	/// <summary>
	/// Shown only when the selected slot has at least one prize; its SellPrize receives the type
	/// and subtype.
	/// </summary>
	public GameObject SellButton;
	
	/// <summary>
	/// Unity runs OnEnable before the first Start, so on first activation Init runs twice. Each
	/// activation preselects type 0, subtype 0 using the first prize slot.
	/// </summary>
	void OnEnable()
	{
		Init();
		IdentSelectedPrize(0,0, 
		                   itemPrizes[0].data[0].transform, 
		                   itemPrizes[0].data[0].transform.gameObject.name);
		
		transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Needs PrizeManager in the scene; without it, Init fails at GetPrizeCollection.
	/// </summary>
	void Awake()
	{
		instance = this;
		prizeManager = FindObjectOfType(typeof(PrizeManager)) as PrizeManager;
		if (prizeManager == null)
		{
			Debug.LogError("PrizeManager is not found!");
		}
	}
	void Start () 
	{
		Init();
		
		if (GameManager.instance)
		{
			GameManager.instance.gameMode = GameManager.GameMode.ViewMenu;
		}
	}
	/// <summary>
	/// Leaving the view returns the game to Playing and hides every bonus marker.
	/// </summary>
	void  OnDisable()
	{
		if (GameManager.instance)
		{
			GameManager.instance.gameMode = GameManager.GameMode.Playing;
		}
		DisableBonus();
	}
	/// <summary>
	/// Turns off all six bonus markers on each of the ten panels, so Init starts from a clean
	/// slate.
	/// </summary>
	void DisableBonus()
	{
		for(int i = 0; i < 10; i++)
		{
			for (int k = 0; k < 6; k++)
			{
				switch (k)
				{
					case 0: itemPanelCollection.itemPanel[i].Bonus1.transform.gameObject.SetActive(false);
					break;
					case 1: itemPanelCollection.itemPanel[i].Bonus2.transform.gameObject.SetActive(false);
					break;
					case 2: itemPanelCollection.itemPanel[i].Bonus3.transform.gameObject.SetActive(false);
					break;
					case 3: itemPanelCollection.itemPanel[i].Bonus4.transform.gameObject.SetActive(false);
					break;
					case 4: itemPanelCollection.itemPanel[i].Bonus5.transform.gameObject.SetActive(false);
					break;
					case 5: itemPanelCollection.itemPanel[i].Bonus6.transform.gameObject.SetActive(false); 
					break;
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Rebuilds the counts and bonus markers for every prize type.
	/// </summary>
	public void Init()
	{
		//Disable all Bonus compound in cameraView
		DisableBonus();
		//Get prize list
		prizeTypeList = prizeManager.GetPrizeCollection();

        // The smallest of the four subtype counts, capped at 6, is the number of complete sets to
        // mark.
        int iMinType;
        int iTypeSubtype1, iTypeSubtype2, iTypeSubtype3, iTypeSubtype4;
		
		//walk around all type prizes
		for (int k = 0; k < 10; k++)
		{
            // Starts at 6, the number of bonus markers, so larger counts still light at most six.
            iMinType = 6;
			//walk around subtype prizes			
			for (int v = 0; v < 4; v++)
			{
				switch (v)
				{
					// Each label reads "x" plus the count, for example "x3". The Subtype objects
					// need a Text component.
					case 0: itemPanelCollection.itemPanel[k].Subtype1.GetComponent<Text>().text = "x"+prizeTypeList.SubTypeList[k].SubType1List.ToString();

                        iTypeSubtype1 = prizeTypeList.SubTypeList[k].SubType1List;
                        if (iTypeSubtype1 <= iMinType)
                        {
                            iMinType = iTypeSubtype1;
                        }
					break;

					case 1: itemPanelCollection.itemPanel[k].Subtype2.GetComponent<Text>().text = "x"+prizeTypeList.SubTypeList[k].SubType2List.ToString();

                        iTypeSubtype2 = prizeTypeList.SubTypeList[k].SubType2List;
                        if (iTypeSubtype2 <= iMinType)
                        {
                            iMinType = iTypeSubtype2;
                        }
					break;

					case 2: itemPanelCollection.itemPanel[k].Subtype3.GetComponent<Text>().text = "x"+prizeTypeList.SubTypeList[k].SubType3List.ToString();

                        iTypeSubtype3 = prizeTypeList.SubTypeList[k].SubType3List;
                        if (iTypeSubtype3 <= iMinType)
                        {
                            iMinType = iTypeSubtype3;
                        }
					break;

					case 3: itemPanelCollection.itemPanel[k].Subtype4.GetComponent<Text>().text = "x"+prizeTypeList.SubTypeList[k].SubType4List.ToString();

                        iTypeSubtype4 = prizeTypeList.SubTypeList[k].SubType4List;
                        if (iTypeSubtype4 <= iMinType)
                        {
                            iMinType = iTypeSubtype4;
                        }
					break;
				}
				
			}     

            // Example: counts 3, 5, 2 and 4 give a minimum of 2, lighting Bonus1 and Bonus2.
            // Counts of 9, 8, 7 and 10 stay at 6 and light all six. Any zero count lights none.
            if (iMinType > 0)
            {
                for (int i = 0; i < iMinType; i++)
                {
                    switch (i)
                    {
                        case 0: itemPanelCollection.itemPanel[k].Bonus1.transform.gameObject.SetActive(true);
                            break;
                        case 1: itemPanelCollection.itemPanel[k].Bonus2.transform.gameObject.SetActive(true);
                            break;
                        case 2: itemPanelCollection.itemPanel[k].Bonus3.transform.gameObject.SetActive(true);
                            break;
                        case 3: itemPanelCollection.itemPanel[k].Bonus4.transform.gameObject.SetActive(true);
                            break;
                        case 4: itemPanelCollection.itemPanel[k].Bonus5.transform.gameObject.SetActive(true);
                            break;
                        case 5: itemPanelCollection.itemPanel[k].Bonus6.transform.gameObject.SetActive(true);
                            break;

                    }
                }
            }
		}
    }
	/// <summary>
	/// type picks the panel (0–9), and subType picks one of the four highlights and the count used
	/// for the sell button. ImgName selects the large picture.
	/// </summary>
	public void IdentSelectedPrize(int type, int subType, Transform trPrize, string ImgName)
	{
        int iPrizeListNumber = 0;
		PrizeRootTypeList list = PrizeManager.instance.GetPrizeCollection();

        // Hides the previous highlight so only one is visible at a time.
        if (viewTextBackground)
        {
            viewTextBackground.SetActive(false);
        }

        // A subType outside 0–3 matches no case, so the old background stays selected and the
        // count stays 0.
        switch (subType)
        {
            case 0: viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText1.transform.gameObject;
                iPrizeListNumber = list.SubTypeList[type].SubType1List;
                break;

            case 1: viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText2.transform.gameObject;
                iPrizeListNumber = list.SubTypeList[type].SubType2List;
                break;

            case 2: viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText3.transform.gameObject;
                iPrizeListNumber = list.SubTypeList[type].SubType3List;
                break;

            case 3: viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText4.transform.gameObject;
                iPrizeListNumber = list.SubTypeList[type].SubType4List;
                break;
        }
        // Shows the new highlight and zeroes its local rotation.
        viewTextBackground.SetActive(true);
        viewTextBackground.transform.localRotation = new Quaternion(0, 0, 0, 0);

        if (ViewText && ViewText.GetComponent<IdentTextLabel>())
        {
            ViewText.GetComponent<IdentTextLabel>().SetText(type);
        }

        // With a count of zero there is nothing to sell, so the button is hidden.
        if (SellButton)
        {
            if (iPrizeListNumber > 0)
            {
                Debug.Log("== item [" + type + "][" + subType + "] = 1");
                SellButton.SetActive(true);
                if (SellButton.GetComponent<SellPrize>())
                {
                    SellButton.GetComponent<SellPrize>().Type = type;
                    SellButton.GetComponent<SellPrize>().SubType = subType;
                }
            }
            else
            {
                SellButton.SetActive(false);
            }
        }

        // The picture comes from the object name rather than from type and subType.
        SetPrizeScreen(ImgName);
	}

    /// <summary>
    /// The leading characters pick the type group and the last character picks the subtype; the
    /// index is (group-1)*4 + (subtype-1). For example, a name starting "3" and ending "2" gives
    /// 8+1 = index 9. Names that match no rule leave the sprite unchanged.
    /// </summary>
    private void SetPrizeScreen(string name)
    {

        // Group 1 needs the "1G" prefix so that names starting with "10" fall through to the last
        // branch.
        if (name.StartsWith("1G"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[0];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[1];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[2];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[3];
        }
        else if(name.StartsWith("2"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[4];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[5];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[6];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[7];
        }
        else if (name.StartsWith("3"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[8];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[9];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[10];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[11];
        }
        else if (name.StartsWith("4"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[12];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[13];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[14];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[15];
        }
        else if (name.StartsWith("5"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[16];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[17];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[18];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[19];
        }
        else if (name.StartsWith("6"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[20];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[21];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[22];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[23];
        }
        else if (name.StartsWith("7"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[24];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[25];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[26];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[27];
        }
        else if (name.StartsWith("8"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[28];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[29];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[30];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[31];
        }
        else if (name.StartsWith("9"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[32];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[33];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[34];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[35];
        }
        else if (name.StartsWith("10"))
        {
            if (name.EndsWith("1"))
                DrawText.sprite = prizesImages[36];
            else if (name.EndsWith("2"))
                DrawText.sprite = prizesImages[37];
            else if (name.EndsWith("3"))
                DrawText.sprite = prizesImages[38];
            else if (name.EndsWith("4"))
                DrawText.sprite = prizesImages[39];
        }
    }
}

/// <summary>
/// The ten per-type panels, indexed by prize type.
/// </summary>
[System.Serializable]
public class ItemPanelCollection
{
	public ItemPanel[] itemPanel;
}

/// <summary>
/// The clickable slots of one panel; OnEnable uses itemPrizes[0].data[0] as the default selection.
/// </summary>
[System.Serializable]
public class ItemPrize
{
	public IdentPrizeInPanel[] data;	
}

/// <summary>
/// The widgets of one prize type's panel.
/// </summary>
[System.Serializable]
public class ItemPanel
{
	/// <summary>
	/// Count labels, one per subtype; each must carry a Text component.
	/// </summary>
	public GameObject Subtype1;
	public GameObject Subtype2;
	public GameObject Subtype3;
	public GameObject Subtype4;

	/// <summary>
	/// Complete-set markers, lit in order from Bonus1.
	/// </summary>
	public GameObject Bonus1;
	public GameObject Bonus2;
	public GameObject Bonus3;
	public GameObject Bonus4;
	public GameObject Bonus5;
	public GameObject Bonus6;

	/// <summary>
	/// Selection highlights, one per subtype, shown by IdentSelectedPrize.
	/// </summary>
	public GameObject BackgrountSubtypeText1;
	public GameObject BackgrountSubtypeText2;
	public GameObject BackgrountSubtypeText3;
	public GameObject BackgrountSubtypeText4;
}
