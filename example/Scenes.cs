// The host's part: the game's two scenes, built in code as the engine's scene files would hold them.
// Pictures and sound clips are blank placeholders with names.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Ties each scene name to the method that builds it; Player.Start then loads "Loader" by that
	/// name.
	/// </summary>
	public static void Register()
	{
		Host.Register("Loader", Loader);
		Host.Register("MainGame", MainGame);
	}

	/// <summary>
	/// Every object in both scenes is built here. It is parented before SetActive, and an object
	/// made inactive, or placed under an inactive parent, is not active in the hierarchy, so
	/// Player.Show leaves it out.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the new component, not its object; the component type needs a parameterless
	/// constructor.
	/// </summary>
	static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Make<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent, string sprite, bool active = true)
	{
		Image image = Make<Image>(name, parent, active);
		// A null sprite name leaves the image with no sprite, so show prints its fill amount
		// instead.
		image.sprite = sprite == null ? null : new Sprite(sprite);
		return image;
	}

	/// <summary>
	/// Buttons get no parts of their own; they react to messages such as those sent by the click
	/// and touch commands.
	/// </summary>
	static T Button<T>(string name, Transform parent) where T : Component, new()
	{
		return Make<T>(name, parent);
	}

	static MenuPanelButton MenuButton(string name, Transform parent, MenuPanelButton.ButtonState state, GameObject[] open, GameObject[] close)
	{
		MenuPanelButton button = Button<MenuPanelButton>(name, parent);
		button.buttonState = state;
		// A null list becomes an empty array, so buttons made here never have null OpenMenu or
		// ClosedMenu arrays.
		button.OpenMenu = open ?? new GameObject[0];
		button.ClosedMenu = close ?? new GameObject[0];
		return button;
	}

	static GameObject Panel(string name, bool active = false)
	{
		// Panels have no parent and start inactive unless asked otherwise; show lists the ones
		// that are active.
		return Make<UIPanel>(name, null, active).gameObject;
	}

	static void Loader()
	{
		Make<AsyncLoader>("AsyncLoader");
		Make<AsyncLevelLoad>("AsyncLevelLoad");
		Make<AppMenu>("AppMenu");
	}

	static void MainGame()
	{
		GameManager gameManager = Make<GameManager>("GameManager");
		// The table object that GameManager.Vibrate shakes.
		gameManager.MainBet = Make("MainBet");
		// The two catch objects that the push and lose commands collide coins with; they are 12
		// apart along z.
		Make("Receivecoin_Bet").transform.position = new Vector3(0, -2, 0);
		Make("ReceiveFailedcoin_Bet").transform.position = new Vector3(0, -2, 12);
		Make<ReadWriteDataManager>("ReadWriteDataManager");

		// prefabs are outside the scene
		Transform prefabs = Make("Prefabs", null, false).transform;
		// Each CoinManager field gets its own template made by Coin, parented under the inactive
		// Prefabs object.
		CoinManager coinManager = Make<CoinManager>("CoinManager");
		coinManager.Coinnormal = Coin(prefabs, "Normal", CoinBase.CoinType.Normal);
		coinManager.Bonus1 = Coin(prefabs, "BonusCoin1", CoinBase.CoinType.BonusCoin1);
		coinManager.Coinwalls = Coin(prefabs, "CoinWall", CoinBase.CoinType.CoinWall);
		coinManager.Coinshower = Coin(prefabs, "CoinShower", CoinBase.CoinType.CoinShower);
		coinManager.Coingift = Coin(prefabs, "CoinGift", CoinBase.CoinType.CoinGift);
		coinManager.Coingiant = Coin(prefabs, "BonusCoinGiant", CoinBase.CoinType.BonusCoinGiant);
		coinManager.Coinxp15 = Coin(prefabs, "XP15", CoinBase.CoinType.XP15);
		coinManager.Coinxp30 = Coin(prefabs, "XP30", CoinBase.CoinType.XP30);
		coinManager.Coinxp50 = Coin(prefabs, "XP50", CoinBase.CoinType.XP50);
		coinManager.Giantcoin = Coin(prefabs, "GiantCoin", CoinBase.CoinType.GiantCoin);
		coinManager.CoinZeroPosition = Make("CoinZeroPosition", coinManager.transform).transform;
		coinManager.CoinZeroPosition.localPosition = new Vector3(-3, 1, 10);
		coinManager.ExtraCoinPosition = Make("ExtraCoinPosition", coinManager.transform).transform;
		coinManager.ExtraCoinPosition.localPosition = new Vector3(-3, 4, 14);
		// Both walls start inactive; GameManager.WallAction turns them on for WallTime seconds.
		coinManager.CoinWall_left = Make("CoinWall_left", coinManager.transform, false);
		coinManager.CoinWall_right = Make("CoinWall_right", coinManager.transform, false);

		PrizeManager prizeManager = Make<PrizeManager>("PrizeManager");
		prizeManager.PrizeGeneratePoint = Make("PrizeGeneratePoint", prizeManager.transform).transform;
		prizeManager.PrizeGeneratePoint.localPosition = new Vector3(0, 10, 18);
		// Makes forty prize templates, Prize1_1 to Prize10_4. The enums start at zero, so Prize3_2
		// gets PrizeType value 2 and PrizeSubType value 1.
		for (int type = 1; type <= 10; type++)
			for (int subType = 1; subType <= 4; subType++)
			{
				GameObject prize = Coin(prefabs, "Prize" + type + "_" + subType, CoinBase.CoinType.CoinPrize, "PrizeParticle");
				prize.GetComponent<CoinBase>().prizeType = (CoinBase.PrizeType)(type - 1);
				prize.GetComponent<CoinBase>().prizeSubType = (CoinBase.PrizeSubType)(subType - 1);
				// Stored in the PrizeManager field with the same name, found by reflection, so
				// PrizeManager needs public fields Prize1_1 to Prize10_4; a missing field makes
				// GetField return null and SetValue throw.
				typeof(PrizeManager).GetField(prize.name).SetValue(prizeManager, prize);
			}

		ScoreManager scoreManager = Make<ScoreManager>("ScoreManager");
		// Starting texts for the score labels: 30 coins, level 1, score 0/100.
		scoreManager.CoinsCount = Label("CoinsCount", null, "30");
		scoreManager.Level = Label("Level", null, "1");
		scoreManager.Score = Label("Score", null, "0/100");
		// No sprite and a fill of 0, so show prints "ScoreBar: 0.00" until the fill changes.
		scoreManager.ScoreTexture = Picture("ScoreBar", null, null);
		scoreManager.ScoreTexture.fillAmount = 0;

		SoundManager soundManager = Make<SoundManager>("SoundManager");
		// Every public AudioClip field of SoundManager gets a clip named after the field; LevelUp
		// and PrizeCollected last 2 seconds and all others 0.5.
		foreach (System.Reflection.FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(soundManager, new AudioClip(field.Name, field.Name == "LevelUp" || field.Name == "PrizeCollected" ? 2.0f : 0.5f));

		Make<Camera>("UIManager").gameObject.AddComponent<UIManager>();

		InfoViewManager infoViewManager = Make<InfoViewManager>("InfoViewManager");
		infoViewManager.InfoText = Label("InfoText", null);
		// The level-up panel starts inactive; InfoViewManager.ViewLevelUp turns it on and later
		// off.
		infoViewManager.LevelUp = Panel("LevelUpView");
		infoViewManager.LevelUp.AddComponent<LevelUpView>();
		GameObject effect = Make("LevelUpEffect", infoViewManager.LevelUp.transform);
		effect.AddComponent<UIDrawTexture>();
		effect.AddComponent<LevelUpEffect>();

		Bell bell = Make<Bell>("Bell");
		bell.Indicator = Picture("BellIndicator", bell.transform, null);
		bell.Indicator.fillAmount = 0;
		// An 80 by 80 rectangle at (1180, 620) ends at 1260 across and 700 down, inside the 1280
		// by 720 screen.
		bell.gameObject.AddComponent<UIDrawTexture>().RectElement = new Rect(1180, 620, 80, 80);
		Make<ShakeReposition>("ShakeReposition").Target = bell.gameObject;

		GameObject collectView = Panel("CollectView");
		prizeManager.CollectView = collectView.AddComponent<PrizeCollectView>();
		prizeManager.CollectView.TargerTexture = Picture("CollectPicture", collectView.transform, null);
		prizeManager.CollectView.PrizeTexture = new ViewPrizeTexture();
		// Ten sprites, Prize1 to Prize10, go into the fields TexturePrize1 to TexturePrize10,
		// found by reflection as above.
		for (int type = 1; type <= 10; type++)
			typeof(ViewPrizeTexture).GetField("TexturePrize" + type).SetValue(prizeManager.CollectView.PrizeTexture, new Sprite("Prize" + type));

		GameObject spinWheel = Panel("SpinWheel");
		prizeManager.SpinWeel = spinWheel.GetComponent<UIPanel>();
		spinWheel.AddComponent<SpinWheelView>();
		spinWheel.AddComponent<SpinWeelManager>().Weel = Make("Weel", spinWheel.transform).transform;
		Button<WeelButton>("Start", spinWheel.transform).init = WeelButton.Init.Start;
		Button<WeelButton>("Stop", spinWheel.transform).init = WeelButton.Init.Stop;

		GameObject menuPanel = Panel("MenuPanel");
		GameObject prizePanel = PrizePanel(menuPanel);
		GameObject ratePopup = Panel("RatePopup");
		GameObject freeCoinAlert = Panel("FreeCoinAlert");
		GameObject infoPanel = Panel("InfoPanel");
		GameObject menuShade = Make("MenuShade", null, false);

		// Built directly, not through MenuButton, so ClosedMenu has to be set to an empty array by
		// hand.
		DisableEnableMenu menu = Button<DisableEnableMenu>("Menu", null);
		menu.OpenMenu = new[] { menuPanel };
		menu.ClosedMenu = new GameObject[0];
		MenuPanelView menuPanelView = menuPanel.AddComponent<MenuPanelView>();
		menuPanelView.NotifyOn = MenuButton("NotifyOn", menuPanel.transform, MenuPanelButton.ButtonState.NotifyOn, null, null).gameObject;
		menuPanelView.NotifyOff = MenuButton("NotifyOff", menuPanel.transform, MenuPanelButton.ButtonState.NotifyOff, null, null).gameObject;
		menuPanel.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.ViewMenu;
		menuPanel.AddComponent<ViewAdInClose>().freeCoinAlert = freeCoinAlert;
		menuPanel.AddComponent<EnableDisableGo>().EnableObjects = new[] { menuShade };
		// Back lists the rate popup to open and the menu panel to close.
		MenuButton("Back", menuPanel.transform, MenuPanelButton.ButtonState.Back, new[] { ratePopup }, new[] { menuPanel });
		MenuButton("Prizes", menuPanel.transform, MenuPanelButton.ButtonState.coinskey, new[] { prizePanel }, new[] { menuPanel });
		MenuButton("Facebook", menuPanel.transform, MenuPanelButton.ButtonState.Facebook, null, null);
		DisableEnableMenu info = Button<DisableEnableMenu>("Info", null);
		info.OpenMenu = new[] { infoPanel };
		info.ClosedMenu = new GameObject[0];
		Button<RightMenuButton>("FreeGames", menuPanel.transform).state = RightMenuButton.RB_State.FreeGames;
		Button<RightMenuButton>("MoreCoins", menuPanel.transform).state = RightMenuButton.RB_State.MoreCoins;
		// One purchase button for each PurchCoin value, named "Buy" followed by that value's name.
		foreach (PurchCoin purchCoin in System.Enum.GetValues(typeof(PurchCoin)))
			Button<Pursh>("Buy" + purchCoin, menuPanel.transform).purchCoin = purchCoin;

		ratePopup.AddComponent<CloseThroughTime>().rateUsButton = Make("RateUs", ratePopup.transform);
		freeCoinAlert.AddComponent<CoinAlertPanel>();
		// Uses the Back state, with nothing to open and the alert itself to close.
		MenuButton("AlertClose", freeCoinAlert.transform, MenuPanelButton.ButtonState.Back, new GameObject[0], new[] { freeCoinAlert });
		infoPanel.AddComponent<InfoViewPanel>();
		infoPanel.AddComponent<SetGameMode>().setMode = SetGameMode.SetMode.ViewMenu;
		DisableEnableMenu infoClose = Button<DisableEnableMenu>("InfoClose", infoPanel.transform);
		infoClose.OpenMenu = new GameObject[0];
		infoClose.ClosedMenu = new[] { infoPanel };
	}

	/// <summary>
	/// Each template gets a Rigidbody and a MeshCollider. Every type except Normal also gets a
	/// particle child, named BonusParticle unless another name is given; prizes pass PrizeParticle.
	/// </summary>
	static GameObject Coin(Transform prefabs, string name, CoinBase.CoinType type, string particle = "BonusParticle")
	{
		CoinBase coin = Make<CoinBase>(name, prefabs);
		coin.cointType = type;
		coin.gameObject.AddComponent<Rigidbody>();
		coin.gameObject.AddComponent<MeshCollider>();
		if (type != CoinBase.CoinType.Normal)
			Make<ParticleSystem>(particle, coin.transform);
		return coin.gameObject;
	}

	// ten item panels of four prizes each; the prizes are named as SetPrizeScreen reads them
	static GameObject PrizePanel(GameObject menuPanel)
	{
		GameObject prizePanel = Panel("PrizePanel");
		InitPrizePanelData data = prizePanel.AddComponent<InitPrizePanelData>();
		// Array sizes: 10 item panels, 10 groups of 4 prizes, and 40 images.
		data.itemPanelCollection = new ItemPanelCollection { itemPanel = new ItemPanel[10] };
		data.itemPrizes = new ItemPrize[10];
		data.prizesImages = new Sprite[40];
		for (int type = 0; type < 10; type++)
		{
			Transform item = Make("Item" + (type + 1), prizePanel.transform).transform;
			ItemPanel itemPanel = data.itemPanelCollection.itemPanel[type] = new ItemPanel();
			data.itemPrizes[type] = new ItemPrize { data = new IdentPrizeInPanel[4] };
			for (int subType = 0; subType < 4; subType++)
			{
				string suffix = (type + 1) + "_" + (subType + 1);
				// The count labels and highlight pictures go into the ItemPanel fields Subtype1 to
				// Subtype4 and BackgrountSubtypeText1 to BackgrountSubtypeText4, found by
				// reflection.
				typeof(ItemPanel).GetField("Subtype" + (subType + 1)).SetValue(itemPanel, Label("Count" + suffix, item).gameObject);
				typeof(ItemPanel).GetField("BackgrountSubtypeText" + (subType + 1)).SetValue(itemPanel, Picture("Selected" + suffix, item, "Selected", false).gameObject);
				// Only the first item's prizes carry a G: "1G_1" to "1G_4", while the others read
				// like "3_2".
				IdentPrizeInPanel prize = Make<IdentPrizeInPanel>((type + 1) + (type == 0 ? "G_" : "_") + (subType + 1), item);
				prize.prizeType = (IdentPrizeInPanel.PrizeType)type;
				prize.prizeSubType = (IdentPrizeInPanel.PrizeSubType)subType;
				data.itemPrizes[type].data[subType] = prize;
				// Image index type*4+subType: type 2, subType 1 gives index 9 and the sprite
				// "Prize3_2".
				data.prizesImages[type * 4 + subType] = new Sprite("Prize" + suffix);
			}
			for (int star = 1; star <= 6; star++)
				typeof(ItemPanel).GetField("Bonus" + star).SetValue(itemPanel, Picture("Star" + (type + 1) + "_" + star, item, "Star", false).gameObject);
		}
		data.DrawText = Picture("PrizePicture", prizePanel.transform, null);
		data.ViewText = Label("PrizeName", prizePanel.transform).gameObject;
		// Names "Prize 1" to "Prize 10"; IdentTextLabel.SetText indexes this array, so types run
		// from 0 to 9.
		data.ViewText.AddComponent<IdentTextLabel>().PrizeNames = Enumerable.Range(1, 10).Select(type => "Prize " + type).ToArray();
		data.SellButton = Button<SellPrize>("Sell", prizePanel.transform).gameObject;
		// PrizeBack opens the menu panel and closes the prize panel.
		MenuButton("PrizeBack", prizePanel.transform, MenuPanelButton.ButtonState.Back, new[] { menuPanel }, new[] { prizePanel });
		return prizePanel;
	}
}
