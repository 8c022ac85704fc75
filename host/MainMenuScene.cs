using System;
using UnityEngine;
using UnityEngine.Audio;
using static Scene;

/// <summary>
/// The "MainMenu" scene: the menu, the level map and the store. Art is left out; clips and sprites are
/// named placeholders.
/// </summary>
public static class MainMenuScene
{
	public static void Build()
	{
		GameObject menu = Make("MainMenu");
		GameObject mapCamera = Make("Map Camera", null, new Vector3(-6f, 10f, -1f), false);
		mapCamera.transform.rotation = Quaternion.LookRotation(new Vector3(6f, -10f, -4f));
		Add<Camera>(mapCamera);
		Add<CameraDragging>(mapCamera, "_touchSenstivity", 0.05f, "_dragDamping", 3f,
			"_calculationCentralPosition", new Vector3(40f, 10f, 0f), "_circleRadius", 60f);
		TweenAlpha mainBG = Add<TweenAlpha>(Make("Main BG"), "duration", 1f);

		GameObject store = Make("Store", null, false);
		GameObject nextNavigation = Make("Next Navigation", store, new Vector3(300f, 0f, 0f));
		GameObject buy = Make("Buy", store, new Vector3(0f, -200f, 0f));
		GameObject nextLevelSelection = Make("Next Level Selection", null, new Vector3(600f, -300f, 0f));
		GameObject pointer = Make("Pointer", null, false);

		GameObject tabs = Make("Tabs", store);
		GameObject[] navigation = Array.ConvertAll(new[] { "Weapons", "Armor", "Health Pack", "Bullets", "Coins" }, tab => Make(tab, tabs));
		foreach (GameObject tab in navigation)
			Make("Highlight", tab, false);

		GameObject models = Make("Store Models", store);
		Add<MouseLook>(models);
		Func<string, int, int, int, StoreContentType, bool, LocalItem> item = (itemName, index, price, count, type, equippable) =>
			new LocalItem
			{
				_itemDisplayName = itemName, _modelReference = Make(itemName + " Model", models, false), _itemType = type,
				_itemPurchaseType = equippable ? PurchaseType.ONCE : PurchaseType.INFINITE,
				_itemUseType = equippable ? ItemType.EQUIPPABLE : ItemType.IN_GAME_ONLY, _itemIndex = index, _itemPrice = price,
				_purchaseResultCount = count, _itemDescription = itemName + " for the field", isPrevAvailable = index > 0
			};
		LocalItem[] weapons = new LocalItem[5];
		for (int i = 0; i < weapons.Length; i++)
			weapons[i] = item("Sniper " + (i + 1), i, i * 2000, 0, StoreContentType.WEAPONS, true);
		LocalItem[] armor = { item("Light Armor", 0, 1500, 0, StoreContentType.ARMOR, true), item("Heavy Armor", 1, 3000, 0, StoreContentType.ARMOR, true) };
		LocalItem[] healthPacks = { item("Medkit", 0, 200, 1, StoreContentType.HEALTH_KIT, false), item("Medkit Box", 1, 800, 5, StoreContentType.HEALTH_KIT, false) };
		LocalItem[] bullets = { item("Bullets 10", 0, 300, 10, StoreContentType.BULLETS, false), item("Bullets 50", 1, 1200, 50, StoreContentType.BULLETS, false) };
		RemoteItem[] coins = new RemoteItem[2];
		for (int i = 0; i < coins.Length; i++)
			coins[i] = new RemoteItem
			{
				_itemDisplayName = (i + 1) * 500 + " Coins", _modelReference = Make("Coins Model " + i, models, false),
				_itemType = StoreContentType.COINS, _itemPurchaseType = PurchaseType.INFINITE, _itemIndex = i,
				_purchaseResultCount = (i + 1) * 500, _itemInappKey = "coins_" + (i + 1) * 500, isPrevAvailable = i > 0
			};
		foreach (StoreItems[] items in new StoreItems[][] { weapons, armor, healthPacks, bullets, coins })
			for (int i = 0; i < items.Length - 1; i++)
				items[i].isNextAvailable = true;

		GameObject[] levels = new GameObject[10];
		LevelDetails[] details = new LevelDetails[10];
		Sprite uncleared = new Sprite("Uncleared Level");
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = Make((i + 1).ToString(), null, new Vector3(i * 10f, 0f, i % 2 == 0 ? -5f : 5f), false, "Level");
			Add<BoxCollider>(levels[i], "size", new Vector3(2f, 0.2f, 2f), "enabled", false);
			Add<TweenRotation>(levels[i]);
			Add<SpriteRenderer>(levels[i], "sprite", uncleared);
			details[i] = new LevelDetails { _levelNumber = i + 1, _levelObjective = "Level " + (i + 1) + ": take out every enemy" };
		}

		UISprite music = Add<UISprite>(Make("Music Icon"));
		Add<UIButton>(music.gameObject);
		UISprite sound = Add<UISprite>(Make("Sound Icon"));
		Add<UIButton>(sound.gameObject);
		Func<string, UILabel> label = labelName => Add<UILabel>(Make(labelName, store));
		GameObject price = Make("Price", store);

		Add<InappPurchases>(menu);
		Add<DynamicAnimationController>(menu, "_pointer", pointer, "_steps", new[] { nextNavigation.transform, buy.transform, nextLevelSelection.transform });
		MainMenuManager manager = Add<MainMenuManager>(menu,
			"_dragableCamera", mapCamera.GetComponent<Camera>(), "_nguiCamera", Add<Camera>(Make("NGUI Camera")), "_mainBG", mainBG,
			"_inappStore", store, "_inAppStore", store, "_loading", Make("Loading", null, false), "_removeAddsButton", Make("Remove Ads"),
			"_quitDialog", Make("Quit Dialog", null, false), "_settingDialog", Make("Settings Dialog", null, false),
			"_rateLink", "https://example.com/rate", "_fbLink", "https://example.com/facebook",
			"_shareLink", "https://example.com/share", "_moreLink", "https://example.com/more-games", "WatchVideoPopup", Make("Watch Video Popup", null, false),
			"idlePopup", Make("Idle Popup"), "price_Obj", price,
			"_buyButton", buy, "_selectedButton", Make("Selected", store, false), "_purchasedButton", Make("Purchased", store, false),
			"_equipButton", Make("Equip", store, false), "_nextButtonNavigation", nextNavigation, "_nextButtonLevelSelection", nextLevelSelection,
			"_wall", Make("Wall", null, false), "_bulletEffect", Add<ParticleSystem>(Make("Bullet Effect", store)),
			"_medicEffect", Add<ParticleSystem>(Make("Medic Effect", store)), "_coinEffect", Add<ParticleSystem>(Make("Coin Effect", store)),
			"_inAppStoreReferences", new GameStore
			{
				_currentBullets = label("Bullets Count"), _currentMedics = label("Medics Count"), _currentCoins = label("Coins Count"),
				_currentItemPrice = Add<UILabel>(Make("Item Price", price)), _buyButton = buy, _previousNavigation = Make("Previous Navigation", store),
				_nextNavigation = nextNavigation, _topLabel = label("Item Name"), _purchaseTypeIcon = Add<UISprite>(Make("Purchase Type Icon", price)),
				_productDescriptionLabel = label("Item Description")
			},
			"_navigationIndexes", navigation, "_weapons", weapons, "_armor", armor, "_healthPack", healthPacks, "_bullets", bullets,
			"_remoteItems", coins, "_tapNotification", Make("Tap Notification"), "_gameLevels", details,
			"_missionObjectiveLabel", Add<UILabel>(Make("Mission Objective")),
			"_missionObjectiveDialog", Add<TweenAlpha>(Make("Mission Dialog", null, false), "duration", 0.5f),
			"_unclearedLevel", uncleared, "_clearedLevel", new Sprite("Cleared Level"),
			"_levelSelectionBackButton", Make("Level Selection Back", null, false), "_levelObjects", levels,
			"_musicSpriteComponent", music, "_soundSpriteComponent", sound,
			"_audioMixerSnapShots", Array.ConvertAll(Enum.GetNames(typeof(MainMenuManager.Audio_States)), n => new AudioMixerSnapshot(n)),
			"_buttonAudioSource", Add<AudioSource>(Make("Button Audio")),
			"_buttonClickSounds", Clips(Enum.GetNames(typeof(MainMenuManager.ButtonClick))));
		mainBG.onFinished.Add(manager.OnMainBGAnimationCompleted);
	}
}
