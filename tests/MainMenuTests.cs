/*
 * Main-menu tests start the menu with Start and drive it through direct MainMenu calls, touches,
 * clicks and keys. They check active objects, UI text, the active AudioMixerSnapshot and the
 * values IOStream reads back from PlayerPrefs. The facts cover first-run grants, audio toggles,
 * the quit dialog, the level map, and the store with its buy, equip, reward-video and walkthrough
 * flows. The last fact checks IOStream's stock rules directly. Saved state a test depends on is
 * written to PlayerPrefs before the Start or call that reads it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void FirstRunGrantsWeaponZeroAndTheMenuFollowsTheSavedSettings()
	{
		// A first Start marks weapon 0 bought and selected and shows the tap hint. After Tapped 1,
		// Sound 0 and WEAPONS0 -1 are saved, the next Start hides the hint, picks Sound_Mute and
		// reports weapon 0 as not bought.
		Start();
		Assert.True(IOStream.isItemPurchased(StoreContentType.WEAPONS, 0));
		Assert.True(IOStream.isItemSelected(StoreContentType.WEAPONS, 0));
		Assert.True(Active("Tap Notification"));
		Assert.Equal("Normal", AudioMixerSnapshot.active.name);
		Assert.Equal("music_on_icon", Get<UISprite>("Music Icon").spriteName);

		PlayerPrefs.SetInt("Tapped", 1);
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("WEAPONS0", -1);
		Start();
		Assert.False(Active("Tap Notification"));
		Assert.Equal("Sound_Mute", AudioMixerSnapshot.active.name);
		Assert.Equal("sound_off_icon", Get<UISprite>("Sound Icon").spriteName);
		Assert.False(IOStream.isItemPurchased(StoreContentType.WEAPONS, 0));
	}

	[Fact]
	public void MusicAndSoundTogglesFlipThePrefsSnapshotAndIcons()
	{
		Start();
		// Music and sound each flip a 0/1 pref, and the snapshot follows the pair: music off gives
		// Music_Mute, both off give Mute, only sound off gives Sound_Mute, and both on give
		// Normal.
		Run("call MainMenu OnMusic");
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.Equal("Music_Mute", AudioMixerSnapshot.active.name);
		Assert.Equal("music_off_icon", Get<UIButton>("Music Icon").normalSprite);
		Run("call MainMenu OnSound");
		Assert.Equal("Mute", AudioMixerSnapshot.active.name);
		Assert.Equal("sound_off_icon", Get<UIButton>("Sound Icon").normalSprite);
		Run("call MainMenu OnMusic");
		Assert.Equal("Sound_Mute", AudioMixerSnapshot.active.name);
		Assert.Equal("music_on_icon", Get<UISprite>("Music Icon").spriteName);
		Run("call MainMenu OnSound");
		Assert.Equal("Normal", AudioMixerSnapshot.active.name);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogOnlyOnTheBareMainScreen()
	{
		Start();
		// Escape does nothing while the store is open. Once the store is closed, it opens the quit
		// dialog and hides the idle popup; No brings the popup back and Yes logs Application.Quit.
		Run("call MainMenu OnOpenStore", "key Escape", "frames 1");
		Assert.False(Active("Quit Dialog"));
		Run("call MainMenu CloseQuietly Store", "key Escape", "frames 1");
		Assert.True(Active("Quit Dialog"));
		Assert.False(Active("Idle Popup"));
		Run("call MainMenu OnQuitNo");
		Assert.False(Active("Quit Dialog"));
		Assert.True(Active("Idle Popup"));
		Run("call MainMenu OnQuitYes");
		Assert.Contains("Application.Quit", Output);
	}

	[Fact]
	public void LevelMapShowsClearedLevelsAndEasesTowardTheCurrentOne()
	{
		Start();
		PlayerPrefs.SetInt("Unlocked Level", 3);
		// With Unlocked Level 3, levels 1 and 2 show the cleared sprite with tween and collider
		// off, level 3 stays clickable, and level 4 is hidden. After 90 frames the map camera sits
		// within 0.5 of level 3 moved -6 on x and +4 on z at height 10.
		Run("call MainMenu OnPlay", "frames 90");
		foreach (string cleared in new[] { "1", "2" })
		{
			Assert.True(Active(cleared));
			Assert.Equal("Cleared Level", Get<SpriteRenderer>(cleared).sprite.name);
			Assert.False(Get<TweenRotation>(cleared).enabled);
			Assert.False(Get<BoxCollider>(cleared).enabled);
		}
		Assert.True(Get<BoxCollider>("3").enabled);
		Assert.False(Active("4"));
		Vector3 level = Find("3").transform.position;
		Assert.True(Vector3.Distance(Find("Map Camera").transform.position, new Vector3(level.x - 6f, 10f, level.z + 4f)) < 0.5f);
		Assert.False(Active("Main BG"));
		Assert.True(Active("Level Selection Back"));

		Run("call MainMenu OnLevelSelectionBack");
		Assert.True(Active("Main BG"));
		Assert.False(Active("Map Camera"));
	}

	[Fact]
	public void TouchDragMovesTheMapCameraAndTheCircleHoldsIt()
	{
		Start();
		Run("call MainMenu OnPlay", "frames 60");
		Transform camera = Find("Map Camera").transform;
		Vector3 start = camera.position;
		// A touch delta of (40, -20) moves the camera by about (1, 0, 2). A -4000 drag pushes it
		// past x 90 but keeps it within 60 of (40, 10, 0).
		Run("touch Moved 900 500 40 -20", "frames 60");
		Assert.True(Vector3.Distance(camera.position, start + new Vector3(1f, 0f, 2f)) < 0.2f);

		Run("touch Moved 900 500 0 -4000", "frames 60");
		Assert.True(camera.position.x > 90f);
		Assert.True(Vector3.Distance(camera.position, new Vector3(40f, 10f, 0f)) <= 60f);
	}

	[Fact]
	public void ClickOnALevelOpensItsObjectiveAndClickOnNothingDoesNothing()
	{
		Start();
		// A click at (10, 10) hits no level, so Current Level keeps the -1 default. The centre
		// click at (960, 540) selects level 1 and opens its mission text.
		Run("call MainMenu OnPlay", "frames 90", "click 10 10", "frames 1");
		Assert.Equal(-1, PlayerPrefs.GetInt("Current Level", -1));
		Assert.False(Active("Mission Dialog"));

		Run("click 960 540", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Current Level", -1));
		Assert.True(Active("Mission Dialog"));
		Assert.Equal("Level 1: take out every enemy", Text("Mission Objective"));
	}

	[Fact]
	public void LoadLevelShowsLoadingAndReachesGameplay()
	{
		Start();
		// The loading screen shows as soon as OnLoadLevel is called, and the Gameplay scene has
		// loaded by the next frame.
		Run("call MainMenu OnLoadLevel");
		Assert.True(Active("Loading"));
		Run("frames 1");
		Assert.Contains("Scene Gameplay loaded", Output);
		Assert.True(Active("Game Manager"));
	}

	[Fact]
	public void StoreShowsEachItemsButtonsFromTheSavedState()
	{
		Start();
		// With WEAPONS1 at 1, weapon 0 shows Selected, weapon 1 shows Equip, and weapon 2 shows
		// Buy at 4000. The first item hides Previous, and the Coins tab hides Item Price.
		PlayerPrefs.SetInt("WEAPONS1", 1);
		Run("call MainMenu OnOpenStore");
		Assert.True(Find("Weapons").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("Sniper 1", Text("Item Name"));
		Assert.True(Active("Selected"));
		Assert.False(Active("Buy"));
		Assert.False(Active("Previous Navigation"));
		Assert.Equal("10000", Text("Coins Count"));
		Assert.Equal("5", Text("Medics Count"));

		Run("call MainMenu OnNavigationNext");
		Assert.True(Active("Equip"));
		Assert.False(Active("Selected"));
		Assert.False(Active("Sniper 1 Model"));
		Assert.True(Active("Sniper 2 Model"));
		Run("call MainMenu OnNavigationNext");
		Assert.True(Active("Buy"));
		Assert.False(Active("Equip"));
		Assert.Equal("4000", Text("Item Price"));
		Run("call MainMenu OnNavigationPrevious");
		Assert.Equal("Sniper 2", Text("Item Name"));

		Run("call MainMenu NavigationManager Health Pack");
		Assert.False(Find("Weapons").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Find("Health Pack").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("Medkit", Text("Item Name"));
		Assert.True(Active("Buy"));
		Assert.False(Active("Equip"));
		Run("call MainMenu NavigationManager Coins");
		Assert.False(Active("Item Price"));
		Run("call MainMenu NavigationManager Weapons");
		Assert.True(Active("Item Price"));
	}

	[Fact]
	public void BuyingChargesCoinsAndTooFewCoinsOpenTheCoinsTab()
	{
		Start();
		// Bullets cost 300 (10000 to 9700) and add 10 stored, and weapon 1 costs 2000 (9700 to
		// 7700).
		Run("call MainMenu OnOpenStore", "call MainMenu NavigationManager Bullets", "call MainMenu Buy");
		Assert.Equal(9700, IOStream.getAvailableGoldCoins());
		Assert.Equal(10, IOStream.getAvailableBullets());
		Assert.Contains("Bullet Effect particles play", Output);
		Assert.True(Active("Selected"));
		Assert.Equal("10", Text("Bullets Count"));

		Run("call MainMenu NavigationManager Weapons", "call MainMenu OnNavigationNext", "call MainMenu Buy");
		Assert.Equal(7700, IOStream.getAvailableGoldCoins());
		Assert.True(IOStream.isItemPurchased(StoreContentType.WEAPONS, 1));
		Assert.True(Active("Purchased"));

		// With COINS forced to 100, buying weapon 2 leaves coins and ownership as they were and
		// switches to the coins tab, whose first item is 500 Coins.
		PlayerPrefs.SetInt("COINS", 100);
		Run("call MainMenu NavigationManager Weapons", "call MainMenu OnNavigationNext", "call MainMenu OnNavigationNext", "call MainMenu Buy");
		Assert.Equal(100, IOStream.getAvailableGoldCoins());
		Assert.False(IOStream.isItemPurchased(StoreContentType.WEAPONS, 2));
		Assert.Equal("500 Coins", Text("Item Name"));
		Assert.Contains("Not Enough Coins", Output);
	}

	[Fact]
	public void EquippedWeaponIsSavedAndDrawnInTheNextLevel()
	{
		Start();
		// Buying and then equipping weapon 1 saves it as the selected gun, and 62 frames into
		// gameplay Weapon 1 is drawn instead of Weapon 0.
		Run("call MainMenu OnOpenStore", "call MainMenu OnNavigationNext", "call MainMenu Buy", "call MainMenu equipItem");
		Assert.True(Active("Selected"));
		Assert.False(Active("Purchased"));
		Assert.Equal(1, IOStream.getGunSelected());
		Run("call MainMenu OnLoadLevel", "frames 62");
		Assert.True(Active("Weapon 1"));
		Assert.False(Active("Weapon 0"));
	}

	[Fact]
	public void CoinPackIsGrantedOnlyAfterACompletedRewardVideo()
	{
		Start();
		// The coin pack asks for a video instead of charging, and No returns to the store. Yes
		// pays nothing until AdsManager is told to complete the next rewarded view; after that,
		// Yes adds 500 and resets GiveReward to false.
		Run("call MainMenu OnOpenStore", "call MainMenu NavigationManager Coins", "call MainMenu Buy");
		Assert.True(Active("Watch Video Popup"));
		Assert.False(Active("Store"));
		Run("call MainMenu No_Func");
		Assert.False(Active("Watch Video Popup"));
		Assert.True(Active("Store"));

		Run("call MainMenu Buy", "call MainMenu Yes_Func", "frames 1");
		Assert.Equal(10000, IOStream.getAvailableGoldCoins());
		AdsManager.Instance.CompleteNextRewardedView();
		Run("call MainMenu Yes_Func", "frames 1");
		Assert.Equal(10500, IOStream.getAvailableGoldCoins());
		Assert.Equal("false", PlayerPrefs.GetString("GiveReward"));
		Assert.True(Active("Store"));
		Assert.True(Active("Purchased"));
		Assert.Equal("10500", Text("Coins Count"));
	}

	[Fact]
	public void FirstStoreVisitWalksThroughUntilTheFirstBuy()
	{
		Start();
		// Until Store Demo is saved, the store shows the Wall and a pointer that moves from Next
		// to Buy to the level-selection button. The first buy saves Store Demo 1, and later visits
		// show neither the pointer nor the Wall.
		Run("call MainMenu OnOpenStore");
		Transform pointer = Find("Pointer").transform;
		Assert.True(Active("Wall"));
		Assert.Equal(Find("Next Navigation").transform.position, pointer.position);
		Assert.False(Active("Next Level Selection"));
		Run("call MainMenu OnNavigationNext");
		Assert.Equal(Find("Buy").transform.position, pointer.position);
		Run("call MainMenu Buy");
		Assert.Equal(Find("Next Level Selection").transform.position, pointer.position);
		Assert.Equal(1, PlayerPrefs.GetInt("Store Demo", 0));
		Run("call MainMenu OnPlay");
		Assert.False(Active("Pointer"));
		Assert.False(Active("Wall"));
		Run("call MainMenu OnOpenStore");
		Assert.False(Active("Wall"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndDialogsOpenAndClose()
	{
		Start();
		Run("call MainMenu OnRateUs", "call MainMenu OnFacebook", "call MainMenu OnMoreGames", "call MainMenu g_plusBtn_Click",
			"call MainMenu TwitterBtn_Click", "call MainMenu OnShare", "call MainMenu OnSettings");
		// Five of the seven calls log Application.OpenURL, and OnShare logs a quoted Share
		// message.
		Assert.Equal(5, Regex.Matches(Output, "Application.OpenURL ").Count);
		Assert.Contains("Application.OpenURL https://example.com/rate", Output);
		Assert.Contains("Share \"", Output);
		Run("call MainMenu OnOpenDialog Settings Dialog");
		Assert.True(Active("Settings Dialog"));
		// CloseQuietly hides the idle popup, yet closing the settings dialog shows the popup
		// again. OpenQuietly opens the quit dialog directly.
		Run("call MainMenu CloseQuietly Idle Popup", "call MainMenu OnCloseDialog Settings Dialog");
		Assert.False(Active("Settings Dialog"));
		Assert.True(Active("Idle Popup"));
		Run("call MainMenu OpenQuietly Quit Dialog");
		Assert.True(Active("Quit Dialog"));
	}

	[Fact]
	public void SavedCoinsAndStockFollowTheStoreRules()
	{
		Start();
		// Coins start at 10000, and the enough-coins check is inclusive: 10000 passes and 10001
		// fails. Using a bullet with none stored leaves 0, not -1, so 2 stored minus one use gives
		// 1.
		Assert.Equal(10000, IOStream.getAvailableGoldCoins());
		Assert.True(IOStream.isEnoughCoinsAvailable(10000));
		Assert.False(IOStream.isEnoughCoinsAvailable(10001));
		IOStream.availableBulletUsed();
		Assert.Equal(0, IOStream.getAvailableBullets());
		IOStream.addItem(StoreContentType.BULLETS, 2);
		IOStream.availableBulletUsed();
		Assert.Equal(1, IOStream.getAvailableBullets());
		// Armor counts as available only while armor item 0 is selected; selecting item 1 still
		// reports none.
		Assert.False(IOStream.isArmorAvailable());
		IOStream.selectedItem(StoreContentType.ARMOR, 1);
		Assert.False(IOStream.isArmorAvailable());
		IOStream.selectedItem(StoreContentType.ARMOR, 0);
		Assert.True(IOStream.isArmorAvailable());
	}
}
