/*
 * End-to-end gameplay tests drive a running level through scripted commands passed to Run, such as
 * axes, keys, touches, sliders, direct method calls and frame counts. They then assert on scene
 * objects, HUD text, saved PlayerPrefs values and the logged Output. Each fact begins with
 * StartLevel, sometimes after Start and PlayerPrefs writes so the level reads that saved state.
 * Private and SetPrivate read and force internal fields on weapon, health and enemy components to
 * reach cases such as an empty magazine or no fire-rate delay. The two helpers hold the keyboard
 * fire sequence and the touch scope-then-fire sequence that several tests share.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// The getter calls Get on every access rather than caching, so each SetPrivate in a test
	/// targets the Weapon 0 found at that moment.
	/// </summary>
	static FPSWeapon Weapon { get { return Get<FPSWeapon>("Weapon 0"); } }

	/// <summary>Keyboard mode: pitch the view by the mouse, let the average settle, then fire.</summary>
	void FireAtPitch(float mouseY)
	{
		// One frame of pitch input turns the view, zeroing the axis and waiting 15 frames lets the
		// look settle, and only then is Mouse0 pressed for one frame. In these tests -0.5 wounds
		// Enemy 1-1, -5 lands in the Ground, and 5.5 gives the follow-up shot that kills the
		// wounded enemy.
		Run("axis Mouse Y " + mouseY, "frames 1", "axis Mouse Y 0", "frames 15", "key Mouse0", "frames 1");
	}

	/// <summary>Touch mode: the first OnShot opens the scope, the next one fires.</summary>
	void ScopeAndFire(int shots)
	{
		// Two frames let the scope open before the firing shots, and the 61-frame wait after each
		// shot keeps ScopeAndFire(2) from running two shots together.
		Run("call Player OnShot", "frames 2");
		for (int i = 0; i < shots; i++)
			Run("call Player OnShot", "frames 61");
	}

	[Fact]
	public void LevelStartsFromTheSavedLevelWeaponAndStock()
	{
		// Start runs first so the PlayerPrefs writes below are in place before StartLevel reads
		// them into the ammo, armor and medkit HUD.
		Start();
		PlayerPrefs.SetInt("BULLETS", 4);
		PlayerPrefs.SetInt("HEALTH_KIT", 3);
		PlayerPrefs.SetInt("Selected Item ARMOR", 0);
		StartLevel(2);
		Transform spot = Find("Spot 2").transform;
		Assert.Equal(spot.position, Find("Player").transform.position);
		Assert.Equal(spot.rotation.eulerAngles, Find("Player").transform.rotation.eulerAngles);
		Assert.True(Active("Weapon 0"));
		Assert.True(Get<FPSWeaponManager>("WeaponManager")._ready);
		Assert.Equal(0.15f, Get<UISlider>("Senstivity Slider").value);
		Assert.Contains("Music plays Level Music", Output);
		Assert.Contains("Ambience plays Ambience", Output);
		Assert.Equal(6.5f, Get<TOD_Sky>("Sky").Hour);
		// The reserve after the slash is 10 plus the 4 stored bullets; with nothing stored, one
		// shot in level 1 reads 4/10 instead.
		Assert.Equal("5/14", Text("Ammo"));
		Assert.True(Active("Armor"));
		Assert.Equal("003", Text("Medkits"));
		Assert.True(Active("Level 2 Enemies"));
		Assert.False(Active("Level 1 Enemies"));
		Assert.Equal(10, Find("Bullet Pool").transform.childCount);
		Assert.False(Active("Distant Village"));
		Assert.Equal(400f, Get<Camera>("Main Camera").layerCullDistances[0]);
	}

	[Fact]
	public void MouseAndTouchTurnThePlayerAndCameraWithinTheirLimits()
	{
		StartLevel(1, true);
		// Both mouse axes are held at 1 for 30 frames, and after they return to zero the view
		// rests at yaw 60 and pitch 300, which is -60 wrapped into 0..360.
		Run("axis Mouse X 1", "axis Mouse Y 1", "frames 30");
		Assert.NotEqual(Vector3.zero, Find("Tilt").transform.localEulerAngles);
		Assert.NotEqual(Vector3.zero, Find("Weapon Breath").transform.localEulerAngles);
		Run("axis Mouse X 0", "axis Mouse Y 0", "frames 20");
		Assert.Equal(60f, Find("Player").transform.localEulerAngles.y, 2);
		Assert.Equal(300f, Find("Main Camera").transform.localEulerAngles.x, 2);
		Assert.Equal(Find("Main Camera").transform.localRotation, Find("Weapon Camera").transform.localRotation);
		// Mouse1 raises the scope first; the -1 input held for 5 frames then moves yaw from 60 to
		// 50 and pitch from 300 to 310.
		Run("key Mouse1", "frames 1", "axis Mouse X -1", "axis Mouse Y -1", "frames 5", "axis Mouse X 0", "axis Mouse Y 0", "frames 20");
		Assert.Equal(50f, Find("Player").transform.localEulerAngles.y, 2);
		Assert.Equal(310f, Find("Main Camera").transform.localEulerAngles.x, 2);

		StartLevel(1);
		// The same drag leaves yaw at 0 when made at x 100 but turns 12 degrees at the screen
		// centre x 960, so only part of the screen steers the view.
		Run("touch Moved 100 540 20 0", "frames 1", "touch Ended 100 540 0 0", "frames 20");
		Assert.Equal(0f, Find("Player").transform.localEulerAngles.y, 2);
		Run("touch Moved 960 540 20 0", "frames 1", "touch Ended 960 540 0 0", "frames 20");
		Assert.Equal(12f, Find("Player").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void AimKeyTogglesTheScopeZoomVignetteAndBreathing()
	{
		StartLevel(1, true);
		Run("key Mouse1", "frames 60");
		Assert.True(Active("Scope Camera"));
		Assert.True(Active("Scope Cross Hair"));
		Assert.Equal(20f, Get<Camera>("Main Camera").fieldOfView, 1);
		Assert.Equal(1f, Get<UISprite>("Vignette").color.a, 1);
		Assert.Equal(2f, Get<FPSAnimations>("Player").setAimingBreath, 1);
		Run("key Mouse1", "frames 60");
		Assert.False(Active("Scope Camera"));
		Assert.Equal(50f, Get<Camera>("Main Camera").fieldOfView, 1);
	}

	[Fact]
	public void ScopeSliderSetsTheZoomLevel()
	{
		StartLevel(1);
		Run("call Player OnShot", "frames 1");
		Assert.True(Active("Scope Camera"));
		Assert.Equal("1X", Text("Zoom Level"));
		// Scope field of view is 6 minus the zoom label: 1X gives 5, 3X gives 3 and 5X gives 1.
		// Sliding to 0 closes the scope, shows 0X and stops the breathing loop.
		Assert.Equal(5f, Get<Camera>("Scope Camera").fieldOfView);
		Assert.Contains("Looping Audio plays Breathing", Output);
		Assert.Contains("Weapon Near Audio plays Zoom", Output);
		Run("slide Scope Slider 0.6");
		Assert.Equal("3X", Text("Zoom Level"));
		Assert.Equal(3f, Get<Camera>("Scope Camera").fieldOfView);
		Run("slide Scope Slider 1");
		Assert.Equal("5X", Text("Zoom Level"));
		Assert.Equal(1f, Get<Camera>("Scope Camera").fieldOfView);
		Run("slide Scope Slider 0", "frames 1");
		Assert.False(Active("Scope Camera"));
		Assert.Equal("0X", Text("Zoom Level"));
		Assert.Contains("Looping Audio stops", Output);
	}

	[Fact]
	public void ShotsDamageKillOrLeaveAnImpactAndAlertTheEnemies()
	{
		StartLevel(1, true);
		FireAtPitch(-0.5f);
		EnemyHealth enemy = Get<EnemyHealth>("Enemy 1-1");
		Assert.Contains("Enemy 1-1 plays once Bullet Hit", Output);
		// The test accepts any health from 40 to 60 after the first hit, not one exact value.
		Assert.InRange(Private<float>(enemy, "_currentHealth"), 40f, 60f);
		Assert.True(Active("Blood Effect(Clone)"));
		Assert.Equal("4/10", Text("Ammo"));
		// The hit on Enemy 1-1 alerts Enemy 1-2 as well, which is read through its private
		// attributes field.
		Assert.True(Private<EnemyAttributes>(Get<Enemy>("Enemy 1-2"), "_enemyAttributes").ENEMY_ALERT);

		// kick turns the Root pitch into a positive magnitude in either direction. For example,
		// 358 gives |Repeat(538, 360) - 180| = |178 - 180| = 2, and 3 gives |183 - 180| = 3.
		System.Func<float> kick = () => Mathf.Abs(Mathf.Repeat(Find("Root").transform.localEulerAngles.x + 180f, 360f) - 180f);
		float fullKick = kick();
		// After 8 frames the recoil has only partly recovered, and after 60 frames in total it is
		// back within 0.01 degrees of rest.
		Run("frames 8");
		Assert.InRange(kick(), 0.05f, fullKick - 0.05f);
		Run("frames 52");
		Assert.InRange(kick(), 0f, 0.01f);
		FireAtPitch(-5f);
		Assert.True(Active("Impact Effect(Clone)"));
		Assert.Equal("Ground", Find("Impact Effect(Clone)").transform.parent.name);
		// The impact effect is parented to the surface it hit and is gone after 125 frames, so
		// Find throws for the missing object.
		Run("frames 125");
		Assert.Throws<System.ArgumentException>(() => Find("Impact Effect(Clone)"));

		FireAtPitch(5.5f);
		Assert.Contains("Enemy 1-1 plays once Enemy Death", Output);
		Assert.False(Active("Enemy 1-1"));
		Assert.True(Private<EnemyRagDollManager>(enemy, "_ragDoll").gameObject.activeInHierarchy);

		// With _limitUpWardRecoil set and _fireRate at 0, a second press one frame after a shot
		// must stack a second kick, between 1.5 and 2.5 times a single kick.
		SetPrivate(Weapon, "_limitUpWardRecoil", true);
		SetPrivate(Weapon, "_fireRate", 0f);
		Run("frames 45");
		FireAtPitch(-5f);
		float oneKick = kick();
		Run("key Mouse0", "frames 1");
		Assert.InRange(kick(), oneKick * 1.5f, oneKick * 2.5f);
	}

	[Fact]
	public void BurstStopsAtTheLastRoundAndTheNextPressReloads()
	{
		StartLevel(1, true);
		// With Burst mode and 2 rounds left, the burst stops at 0/10. The next press reloads 5
		// from the 10 in reserve, giving 5/5.
		SetPrivate(Weapon, "_localWeaponFireMode", FPSWeapon.FireMode.Burst);
		SetPrivate(Weapon, "_remaingingAmmoCount", 2);
		FireAtPitch(-5f);
		Run("frames 180");
		Assert.Equal("0/10", Text("Ammo"));
		Run("key Mouse0", "frames 100");
		Assert.Equal("5/5", Text("Ammo"));
	}

	[Fact]
	public void StoredBulletsAreSpentOnlyPastTheRealTotal()
	{
		Start();
		PlayerPrefs.SetInt("BULLETS", 4);
		StartLevel(1, true);
		Assert.Equal("5/14", Text("Ammo"));
		// Marking 14 used with 10 + 4 available, the next shot still leaves 4 stored and only the
		// shot after it takes the store to 3.
		SetPrivate(Weapon, "_usedBullets", 14);
		FireAtPitch(-5f);
		Assert.Equal(4, IOStream.getAvailableBullets());
		Run("frames 60");
		FireAtPitch(-5f);
		Assert.Equal(3, IOStream.getAvailableBullets());
	}

	[Fact]
	public void LastEnemyGoesThroughTheKillCamInSlowMotion()
	{
		StartLevel(1);
		// ScopeAndFire(1) takes the first shot. The next OnShot, with Enemy 1-2 still alive,
		// launches the Action Bullet with the camera looking at it, then following it after 40
		// more frames. Once the enemy dies, time runs at 0.3 until normal speed and the main
		// camera return.
		ScopeAndFire(1);
		Run("call Player OnShot", "frames 30");
		Assert.True(Active("Action Bullet"));
		Assert.True(Active("Action Camera"));
		Assert.Equal(ActionCamera.LookAt, Get<SmoothLookAt>("Action Camera")._currentAction);
		Assert.True(Active("Enemy 1-2"));
		Run("frames 40");
		Assert.Equal(ActionCamera.Follow, Get<SmoothLookAt>("Action Camera")._currentAction);
		Run("frames 30");
		Assert.False(Active("Enemy 1-2"));
		Assert.False(Active("Action Bullet"));
		Assert.Equal(0.3f, Time.timeScale);
		Run("frames 420");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("Action Camera"));
		Assert.True(Active("Main Camera"));
	}

	[Fact]
	public void ReloadFillsTheMagazineFromTheReserveOnceAtATime()
	{
		StartLevel(1, true);
		FireAtPitch(-5f);
		Assert.Equal("4/10", Text("Ammo"));
		// A second R press 30 frames into a reload starts no second one: one Reload sound plays,
		// and 4/10 becomes 5/9 as one round tops the magazine back to 5.
		Run("key R", "frames 30", "key R", "frames 100");
		Assert.Single(Regex.Matches(Output, "plays Reload"));
		Assert.Equal("5/9", Text("Ammo"));

		SetPrivate(Weapon, "_remaingingAmmoCount", 0);
		// An empty magazine plays Full Reload instead and takes a whole 5 from the reserve, so 9
		// becomes 4.
		Run("frames 60", "key Mouse0", "frames 100");
		Assert.Contains("plays Full Reload", Output);
		Assert.Equal("5/4", Text("Ammo"));

		// With 2 in the magazine and 2 in reserve, the reload moves only what the reserve holds: 2
		// + 2 gives 4/0.
		SetPrivate(Weapon, "_remaingingAmmoCount", 2);
		SetPrivate(Weapon, "_remaingMagzineCount", 2);
		Run("key R", "frames 100");
		Assert.Equal("4/0", Text("Ammo"));

		SetPrivate(Weapon, "_remaingingAmmoCount", 0);
		// With magazine and reserve both at 0, R starts no reload, the trigger logs Gun is empty,
		// and Full Reload still appears only once.
		Run("key R", "frames 100", "key Mouse0", "frames 1");
		Assert.Contains("Gun is empty", Output);
		Assert.Single(Regex.Matches(Output, "plays Full Reload"));
	}

	[Fact]
	public void AlertedEnemiesShootArmorThenHealthDownToTheLoseDialog()
	{
		Start();
		// Selecting armor item 0 before the level gives the player armor. Missed shots alert the
		// enemies, and their early fire lowers armor to 80..95 while health stays 100.
		PlayerPrefs.SetInt("Selected Item ARMOR", 0);
		StartLevel(1, true);
		FireAtPitch(-5f);
		Run("frames 80");
		Assert.True(Get<UISprite>("Blood").color.a > 0f);
		Assert.Equal("100", Text("Health"));
		Assert.InRange(int.Parse(Text("Armor")), 80, 95);
		// 1200 more frames of enemy fire bring health to 000, open the lose dialog, stop time and
		// disable the enemy scripts.
		Run("frames 1200");
		Assert.Equal("000", Text("Health"));
		Assert.True(Active("Lose Dialog"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<Enemy>("Enemy 1-1").enabled);
		Assert.Contains("Looping Audio stops", Output);
		// Time is restarted by hand so pooled bullets in flight can finish.
		// GetComponentsInChildren then finds no active Bullets under the pool.
		Time.timeScale = 1f;
		Run("frames 150");
		Assert.Empty(Find("Bullet Pool").GetComponentsInChildren<Bullets>());
	}

	[Fact]
	public void ArmorTakesAWholeHitWithoutSpillingIntoHealth()
	{
		StartLevel(1);
		PlayerHealth health = Get<PlayerHealth>("Player");
		// Armor at 3 still absorbs a whole DecreaseHealth hit and drops to 000 without touching
		// health. Only the next hit reaches health, taking 100 to 095.
		SetPrivate(health, "_currentArmor", 3f);
		Run("call Player DecreaseHealth");
		Assert.Equal("000", Text("Armor"));
		Assert.Equal("100", Text("Health"));
		Run("call Player DecreaseHealth");
		Assert.Equal("095", Text("Health"));
	}

	[Fact]
	public void ShootingTheHostageLosesTheLevel()
	{
		StartLevel(2, true);
		// Mouse X 0.7017 held for 10 frames turns the level 2 view onto the hostage. Shooting it
		// swaps in the ragdoll, plays its death sound and opens the lose dialog.
		Run("axis Mouse X 0.7017", "frames 10", "axis Mouse X 0", "frames 15", "key Mouse0", "frames 1");
		Assert.True(Active("Hostage Ragdoll"));
		Assert.False(Active("Hostage"));
		Assert.Matches("One shot audio at .* plays Hostage Death", Output);
		Assert.True(Active("Lose Dialog"));
		Assert.False(Get<Enemy>("Enemy 2-1").enabled);
	}

	[Fact]
	public void LastDeathWinsTheLevelUnlocksTheNextAndPays()
	{
		StartLevel(1);
		// Two touch kills clear level 1: the win dialog opens, Unlocked Level rises to 2, and the
		// 10000 starting coins become 10500.
		ScopeAndFire(2);
		Run("frames 60");
		Assert.True(Active("Win Dialog"));
		Assert.True(Active("Next Button"));
		Assert.Equal(2, PlayerPrefs.GetInt("Unlocked Level", 1));
		Assert.Equal("10500", Text("Total Coins"));
		Assert.Contains("AdsManager: no ad network here, no ad shown", Output);

		StartLevel(2);
		// An Unlocked Level already at 5 is not lowered by winning level 2.
		PlayerPrefs.SetInt("Unlocked Level", 5);
		Run("call Game Manager OnGameDecision WIN");
		Assert.Equal(5, PlayerPrefs.GetInt("Unlocked Level", 1));
	}

	[Fact]
	public void OnlyTheFirstDecisionCountsAndLevelTenUnlocksLevelOne()
	{
		StartLevel(10);
		// Only the first WIN is acted on, so the later LOSE and WIN calls add no lose dialog and
		// no second reward. Winning level 10 hides Next and sets Unlocked Level to 1.
		Run("call Game Manager OnGameDecision WIN", "call Game Manager OnGameDecision LOSE", "call Game Manager OnGameDecision WIN");
		Assert.True(Active("Win Dialog"));
		Assert.False(Active("Lose Dialog"));
		Assert.False(Active("Next Button"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked Level", 0));
		Assert.Equal(10500, IOStream.getAvailableGoldCoins());
	}

	[Fact]
	public void MedkitRestoresHealthWhileKitsLast()
	{
		StartLevel(1);
		// Two hits take health to 090, and one injection restores 100 while using one of the 5
		// stored kits.
		Run("call Player DecreaseHealth", "call Player DecreaseHealth", "call Player useHealthRestoreInjection");
		Assert.Equal("100", Text("Health"));
		Assert.Equal("004", Text("Medkits"));
		Assert.Equal(4, IOStream.getAvailableMedicKits());
		Assert.Contains("Weapon Near Audio plays Injection", Output);

		// With HEALTH_KIT at 0, the injection changes nothing and health stays at 095.
		PlayerPrefs.SetInt("HEALTH_KIT", 0);
		StartLevel(1);
		Run("call Player DecreaseHealth", "call Player useHealthRestoreInjection");
		Assert.Equal("095", Text("Health"));
		Assert.Equal(0, IOStream.getAvailableMedicKits());
	}

	[Fact]
	public void PauseResumeAndTheOtherDialogButtons()
	{
		StartLevel(1);
		// Pause stops time, hides the crosshair, turns on the distortion filter and logs the ad
		// request. Resume reverses each of these and hides the whole Dialogs group.
		Run("call Game Manager OnPause", "frames 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("Pause Dialog"));
		Assert.False(Get<UISprite>("Cross").enabled);
		Assert.True(Get<CameraFilterPack_TV_Distorted>("Distortion").enabled);
		Assert.Contains("AdsManager: no ad network here, no ad shown", Output);
		Run("call Game Manager OnResume", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("Dialogs"));
		Assert.True(Get<UISprite>("Cross").enabled);
		Assert.False(Get<CameraFilterPack_TV_Distorted>("Distortion").enabled);

		// The same call opens the sensitivity dialog and then closes it, and the slider writes its
		// value straight to Gameplay Senstivity.
		Run("call Game Manager OnShowSenstivityDialog Senstivity Dialog", "slide Senstivity Slider 0.4");
		Assert.True(Active("Senstivity Dialog"));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Gameplay Senstivity"));
		Run("call Game Manager OnShowSenstivityDialog Senstivity Dialog");
		Assert.False(Active("Senstivity Dialog"));

		Run("call Game Manager OnNext", "frames 2");
		Assert.True(Active("Level 2 Enemies"));
		Run("call Game Manager OnRestart", "frames 2");
		// StartLevel, OnNext and OnRestart each load the Gameplay scene, which gives three
		// matches.
		Assert.Equal(3, Regex.Matches(Output, "Scene Gameplay loaded").Count);
		Run("call Game Manager OnMainMenu", "frames 1");
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void WeaponSwitchWaitsForReadyAndDeselectBringsTheSelectedWeapon()
	{
		StartLevel(1);
		FPSWeaponManager manager = Get<FPSWeaponManager>("WeaponManager");
		// Two switch requests in a row move the selection only once, to 1, and _ready stays false
		// during the switch.
		Run("call WeaponManager OnSwitchWeapon", "call WeaponManager OnSwitchWeapon");
		Assert.Equal(1, Private<int>(manager, "_currentSelectedWeapon"));
		Assert.False(manager._ready);

		// Deselect draws the weapon saved as selected, here 2. Weapon 0 is put away after 31
		// frames, and _ready returns after another 31. Deselecting Weapon 2 brings Weapon 2 itself
		// back.
		PlayerPrefs.SetInt("Selected Item WEAPONS", 2);
		Run("call Weapon 0 Deselect", "frames 31");
		Assert.False(Active("Weapon 0"));
		Assert.True(Active("Weapon 2"));
		Run("frames 31");
		Assert.True(manager._ready);
		Run("call Weapon 2 Deselect", "frames 62");
		Assert.True(Active("Weapon 2"));
		Assert.True(manager._ready);
	}

	[Fact]
	public void CrosshairShowsWhenNotAimingColouredByTheTarget()
	{
		StartLevel(1);
		UISprite cross = Get<UISprite>("Cross");
		Assert.True(cross.enabled);
		Assert.Equal(Color.white, cross.color);
		Assert.Equal(1.1f, cross.transform.localScale.x, 3);
		// Retagging the Head object under the crosshair recolours it on the next frame: Enemy
		// gives red and Explosives gives black. Opening the scope hides the crosshair.
		Find("Head").tag = "Enemy";
		Run("frames 1");
		Assert.Equal(Color.red, cross.color);
		Find("Head").tag = "Explosives";
		Run("frames 1");
		Assert.Equal(Color.black, cross.color);
		Run("call Player OnShot", "frames 1");
		Assert.False(cross.enabled);
	}

	[Fact]
	public void RagdollTakesThePoseThenReturnsAndTurnsOff()
	{
		StartLevel(1, true);
		EnemyRagDollManager ragdoll = Private<EnemyRagDollManager>(Get<EnemyHealth>("Enemy 1-1"), "_ragDoll");
		// Hips is offset before the shot so the test can check that the ragdoll copies the live
		// pose of its two target bones.
		Assert.Equal(new[] { "Hips", "Head Bone" }, ragdoll._targetBones.ConvertAll(b => b.name));
		Find("Hips").transform.localPosition = new Vector3(0f, 0.3f, 0f);
		FireAtPitch(0f);
		Assert.True(ragdoll.gameObject.activeSelf);
		// On death the ragdoll is unparented, and its first bone matches the Hips position while
		// the second bone's Rigidbody is moving.
		Assert.Null(ragdoll.transform.parent);
		Assert.Equal(Find("Hips").transform.position, ragdoll._ragDollBones[0].position);
		Assert.NotEqual(Vector3.zero, ragdoll._ragDollBones[1].GetComponent<Rigidbody>().velocity);
		// 182 frames later the ragdoll is back under the enemy at local zero playing Restore, and
		// 61 frames after that it turns itself off.
		Run("frames 182");
		Assert.Equal(Find("Enemy 1-1").transform, ragdoll.transform.parent);
		Assert.Equal(Vector3.zero, ragdoll.transform.localPosition);
		Assert.Equal("Restore", ragdoll.GetComponent<Animation>().playing);
		Assert.True(ragdoll.gameObject.activeSelf);
		Run("frames 61");
		Assert.False(ragdoll.gameObject.activeSelf);
	}
}
