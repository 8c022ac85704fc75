using System;
using UnityEngine;
using UnityEngine.Audio;
using static Scene;

/// <summary>
/// The "Gameplay" scene: ten levels, each with a player spot, enemies standing in its line of fire and,
/// in the even levels, a hostage to the right; the player rig with five weapons; the interface.
/// </summary>
public static class GameplayScene
{
	public const int PlayerLayer = 8;
	public static bool KeyboardInput;

	public static void Build()
	{
		GameObject manager = Make("Game Manager");
		GameObject audioManager = Make("Audio Manager", null, true, "Audio Manager");
		GameObject todManager = Make("TOD Manager", null, true, "TOD Manager");
		Add<TOD_Manager>(todManager, "_sky", Add<TOD_Sky>(Make("Sky")));
		AudioMixerSnapshot[] snapshots = Array.ConvertAll(Enum.GetNames(typeof(MainMenuManager.Audio_States)), n => new AudioMixerSnapshot(n));
		Add<AudioManager>(audioManager, "_snapShots", snapshots, "_snapShotsMain", snapshots,
			"_gameplayAudioSource", Add<AudioSource>(Make("Music", audioManager)), "_ambienceAudioSource", Add<AudioSource>(Make("Ambience", audioManager)),
			"_userInterfaceAudioSource", Add<AudioSource>(Make("Interface Audio", audioManager)), "_ambienceClips", Clips("Ambience"),
			"_gameplayClips", Clips("Level Music"), "_userInterfaceClips", Clips(Enum.GetNames(typeof(MainMenuManager.ButtonClick))));
		Add<BoxCollider>(Make("Ground", null, new Vector3(0f, -0.5f, 0f), true, "Concrete"), "size", new Vector3(2000f, 1f, 2000f));

		GameObject prefabs = Make("Prefabs", null, false);
		GameObject bulletPrefab = Make("Enemy Bullet", prefabs, false);
		Add<Bullets>(bulletPrefab, "_bulletLayerMask", (LayerMask)(1 << PlayerLayer), "_lifeInterval", 2f, "_velocity", 60f);
		Add<GeneralPoolManager>(Make("Pool Manager"), "_bulletsPrefab", bulletPrefab, "_bulletContainer", Make("Bullet Pool").transform, "_bulletInstanceCount", 10);

		GameObject ui = Make("UI Root");
		FPSUI crossHair = Add<FPSUI>(Make("Cross Hair", ui), "_crossHairs", new[] { Add<UISprite>(Make("Cross", ui), "spriteName", "Cross Hair") });
		GameObject dialogs = Make("Dialogs", ui, false);
		GameObject winDialog = Make("Win Dialog", dialogs, false);
		UISlider senstivitySlider = Add<UISlider>(Make("Senstivity Slider", ui));
		UISlider scopeSlider = Add<UISlider>(Make("Scope Slider", ui));
		Func<string, UILabel> label = labelName => Add<UILabel>(Make(labelName, ui));
		UILabel armorLabel = Add<UILabel>(Make("Armor", Make("Armor Panel", ui, false)));
		UISprite vignette = Add<UISprite>(Make("Vignette", ui), "color", new Color(0f, 0f, 0f, 0f));
		Add<TweenAlpha>(Make("Senstivity Dialog", ui, false), "duration", 0.5f);

		GameObject player = Make("Player", null, true, "Player");
		player.layer = PlayerLayer;
		Add<Rigidbody>(player);
		Add<CapsuleCollider>(player);
		GameObject root = Make("Root", player);
		GameObject mainCamera = Make("Main Camera", root, new Vector3(0f, 0.8f, 0f));
		Add<Camera>(mainCamera, "fieldOfView", 50f);
		GameObject scopeCamera = Make("Scope Camera", mainCamera, false);
		Add<Camera>(scopeCamera, "fieldOfView", 5f);
		Add<EdgeDetectEffect>(scopeCamera, "shader", new Shader { name = "Edge Detect" });
		GameObject weaponCamera = Make("Weapon Camera", root, new Vector3(0f, 0.8f, 0f));
		Add<Camera>(weaponCamera);
		float[] weaponCulling = new float[32];
		weaponCulling[0] = 5f;
		Add<Camera_Culler>(weaponCamera, "_cullingDistance", weaponCulling, "_userSphericalCulling", false);
		GameObject moveAnimation = Make("Move Animation", weaponCamera);
		GameObject recoil = Make("Recoil", moveAnimation);
		GameObject tilt = Make("Tilt", recoil);
		GameObject weaponBreath = Make("Weapon Breath", tilt);
		GameObject virtualCenter = Make("Virtual Center", weaponBreath);
		GameObject weaponManagerObject = Make("WeaponManager", virtualCenter, true, "WeaponManager");

		Func<string, AudioSource> source = sourceName => Add<AudioSource>(Make(sourceName, player));
		FPSAudioManager playerAudio = Add<FPSAudioManager>(player, "_footStepsAudioSource", source("Footsteps Audio"),
			"_breathAudioSource", source("Breath Audio"), "_weaponNearSource", source("Weapon Near Audio"), "_weaponFarSource", source("Weapon Far Audio"),
			"_loopingAudioSource", source("Looping Audio"), "_actionCameraSource", source("Action Camera Audio"));
		FPSInputManager input = Add<FPSInputManager>(player, "_fpsInputMode", KeyboardInput ? InputMode.Keyboard : InputMode.Touch, "_touchAreaInPercentage", 0.5f);
		FPS_Control control = Add<FPS_Control>(player, "_playerCamera", mainCamera.GetComponent<Camera>(), "_playerAudioManager", playerAudio,
			"_localInputManager", input, "_runMultiplier", 2f);
		PlayerRotationClamper[] clamps = new PlayerRotationClamper[10];
		for (int i = 0; i < clamps.Length; i++)
			clamps[i] = new PlayerRotationClamper { _minValue = -60f, _maxValue = 60f };
		FPSMouseController mouse = Add<FPSMouseController>(player, "_localInputs", input, "_localFPSControl", control,
			"_weaponCamera", weaponCamera.transform, "_clampedRotation", clamps);
		FPSAnimations cameraAnimations = Add<FPSAnimations>(player, "_localFPSController", control, "_localInputManager", input,
			"_localMouseController", mouse, "_cameraMoveAnimationsObjectReferece", moveAnimation, "_weaponTiltTargetTransform", tilt.transform,
			"_useBreathingAnimations", true, "_breathSpeed", 1f, "_weaponBreathTarget", weaponBreath.transform,
			"_cameraBreathTarget", Make("Camera Breath", weaponCamera).transform, "_virtualCenter", virtualCenter.transform,
			"_gunTiltSmoothing", 5f, "_tiltingAngle", 2f, "_maxTiltAngle", 5f, "_playerRoot", root.transform, "_playerRecoil", recoil.transform,
			"_mainCamera", mainCamera.GetComponent<Camera>(), "_cameraExplosionShake", mainCamera.transform);
		Set(control, "_playerCameraAnimations", cameraAnimations);
		Footstep[] footsteps = new Footstep[5];
		for (int i = 0; i < footsteps.Length; i++)
			footsteps[i] = Set(new Footstep(), "_localSurfaceType", (Footstep.SurfaceType)i, "_localAudioClipsArray", Clips(((Footstep.SurfaceType)i) + " Step"),
				"_runningVolume", 0.8f, "_crouchingVolume", 0.3f);
		Set(control, "_localFootStepsManager", Add<FPSFootsteps>(player, "_localFPSControl", control, "_localAudioManager", playerAudio,
			"_footstepTypes", footsteps, "_footstepLayering", (LayerMask)1, "_walkingStepLength", 0.5f, "_runningStepLength", 0.3f,
			"_crouchingStepLenght", 0.8f, "_getSurfaceType", true));
		Add<PlayerHealth>(player, "_playerHealthUIReference", label("Health"), "_playerArmorUIReference", armorLabel,
			"_playerHealthRestoreUIReference", label("Medkits"), "_bloodSprite", Add<UISprite>(Make("Blood", ui), "color", new Color(1f, 1f, 1f, 0f)),
			"_bloodVisibilityDecreaseDamping", 1f, "_bloodVisibilityFactor", 0.3f, "_healthKitUseSound", new AudioClip("Injection"));

		GameObject actionBullet = Make("Action Bullet", weaponManagerObject, false);
		GameObject actionCamera = Make("Action Camera", actionBullet, new Vector3(0f, 0.2f, -1f), false);
		Add<Camera>(actionCamera);
		ActionBullet action = Add<ActionBullet>(actionBullet, "_camera", actionCamera, "_mainCamera", mainCamera, "_cross", crossHair,
			"_cameraLookAtInterval", 1f, "_cameraFollowInterval", 2f, "_bulletMovementSpeed", 40f, "_bulletSlowMotionSpeed", 4f,
			"_actionCamSnapShot", new AudioMixerSnapshot("Action Camera"), "_actionClip", new AudioClip("Kill Cam"));
		Add<SmoothLookAt>(actionCamera, "_actionBullet", action);

		FPSWeaponManager weaponManager = Add<FPSWeaponManager>(weaponManagerObject);
		Add<FPSBulletMarkManager>(weaponManagerObject);
		GameObject scopeCrossHair = Make("Scope Cross Hair", ui, false);
		GameObject scopeRenderer = Make("Scope Renderer", ui, false);
		UILabel ammo = label("Ammo");
		FPSWeapon[] inventory = new FPSWeapon[5];
		for (int i = 0; i < inventory.Length; i++)
		{
			GameObject weapon = Make("Weapon " + i, weaponManagerObject, false);
			Add<NormalPosition>(weapon);
			Animation clips = Add<Animation>(weapon);
			foreach (AnimationClip clip in new[] { new AnimationClip("Idle", 1f), new AnimationClip("Fire", 0.3f), new AnimationClip("Draw", 0.5f), new AnimationClip("Reload", 1.5f) })
				clips.AddClip(clip, clip.name);
			GameObject flash = Make("Muzzle Flash " + i, weapon, false);
			Add<GunFlash>(flash, "_localLightComponent", Add<Light>(flash), "_lifeInterval", 0.05f);
			FPSWeaponAnimations animations = Add<FPSWeaponAnimations>(weapon, "_localAnimationComponent", clips, "_localAudioManager", playerAudio,
				"_shootAudioClip", new AudioClip("Shot " + i), "_weaponDrawClip", new AudioClip("Draw"), "_weaponHideClip", new AudioClip("Hide"),
				"_normaleReloadSound", new AudioClip("Reload"), "_completeReloadSound", new AudioClip("Full Reload"), "_moveAnimationObject", Make("Weapon Move " + i, weapon));
			inventory[i] = Add<FPSWeapon>(weapon, "_mainCamera", mainCamera.GetComponent<Camera>(), "_localFPSControl", control,
				"_localCameraAnimations", cameraAnimations, "_localWeaponManager", weaponManager, "_localCrossManager", crossHair,
				"_localWeaponAnimations", animations, "_localInputManager", input, "_weaponID", i, "_localWeaponFireMode", FPSWeapon.FireMode.Semi,
				"_fireRate", 1f, "_weaponRange", 300f, "_minDemage", 40f + 5f * i, "_maxDemage", 60f + 5f * i, "_baseSpread", 1f,
				"_zoomFOV", 20f, "_restoreInterval", 1f, "_scope", true, "_normalBreathingSpeed", 1f, "_aimBreathingMovement", 2f,
				"_scopeCrossHair", scopeCrossHair, "_scopeCamera", scopeCamera, "_scopeRenderer", scopeRenderer,
				"_bloodEffects", new[] { Make("Blood Effect", prefabs) }, "_weaponMuzzle", true, "_weaponMuzzleParticle", flash,
				"_genericImpactParticleReference", Make("Impact Effect", prefabs), "_aimDownSights", true,
				"_enableChromarticAbbreation", true, "_focusVignetteAndChromaticAbbreation", vignette, "_ammoCount", ammo, "_actionKillBullet", action);
			Set(animations, "_localWeaponComponent", inventory[i]);
		}
		Set(weaponManager, "_weaponsInventory", inventory);

		SniperSettingsPerLevel[] sniperSettings = new SniperSettingsPerLevel[10];
		Level[] levels = new Level[10];
		GameObject[] levelEnemies = new GameObject[10];
		for (int i = 0; i < levels.Length; i++)
		{
			sniperSettings[i] = new SniperSettingsPerLevel { _magzineSize = 5, _availableMagzine = 2 + i / 3 };
			GameObject spot = Make("Spot " + (i + 1), null, new Vector3(i * 100f, 1f, 0f));
			spot.transform.rotation = Quaternion.Euler(0f, i * 30f, 0f);
			levels[i] = new Level
			{
				_sceneName = "Level " + (i + 1), _playerReferncePosition = spot.transform, _hours = 5f + i * 1.5f,
				_longitude = 69.3f, _latitude = 34.5f, _utcTime = 4.5f
			};
			levelEnemies[i] = Make("Level " + (i + 1) + " Enemies", null, spot.transform.position, false);
			levelEnemies[i].transform.rotation = spot.transform.rotation;
			for (int e = 0; e < 2 + i / 4; e++)
				MakeEnemy(levelEnemies[i], "Enemy " + (i + 1) + "-" + (e + 1), new Vector3(0f, 0f, 15f + 5f * e));
			if (i % 2 == 1)
				MakeHostage(levelEnemies[i]);
		}
		Add<Enemy_Animation_Hashes>(Make("Enemies"));
		Add<EnemyAndPaths>(Make("Enemies Manager"), "_levelEnemies", levelEnemies);
		Add<FPSSniperManager>(Make("Sniper Manager"), "_sniperSettings", sniperSettings, "_sniperScopeCamera", scopeCamera.GetComponent<Camera>(),
			"_sniperScopeSlider", scopeSlider, "_sniperZoomLevelText", label("Zoom Level"), "_genericDraw", new AudioClip("Scope Draw"),
			"_sniperZoomClip", new AudioClip("Zoom"), "_breathingSound", new AudioClip("Breathing"));

		float[] culling = new float[32];
		culling[0] = 400f;
		Add<LevelOptimizer>(Make("Level Optimizer"), "_mainFPSCamera", mainCamera.GetComponent<Camera>(), "_scopeCamera", scopeCamera.GetComponent<Camera>(),
			"_useCulling", true, "_cullingDistance", culling, "_objectsToDisable", new[] { Make("Distant Village"), Make("Birds") });
		Add<Gamemanager>(manager, "_mainCamera", mainCamera, "_crossHair", crossHair,
			"_cameraDistortion", Add<CameraFilterPack_TV_Distorted>(Make("Distortion", ui), "enabled", false), "_nextButton", Make("Next Button", winDialog),
			"_gameplayLevels", levels, "_dialogsContainer", dialogs,
			"_dialogs", new[] { Make("Pause Dialog", dialogs, false), winDialog, Make("Lose Dialog", dialogs, false) },
			"_loadingDialog", Make("Loading", ui, false), "_touchSenstivitySlider", senstivitySlider, "_totalCoins", label("Total Coins"));
		senstivitySlider.onChange.Add(input.OnSenstivityValueChanged);
		scopeSlider.onChange.Add(() => input.SniperScopeManager(scopeSlider));
	}

	static void MakeEnemy(GameObject level, string name, Vector3 localPosition)
	{
		GameObject enemy = Make(name, level, localPosition);
		Add<BoxCollider>(Make("Head", enemy, new Vector3(0f, 0.8f, 0f), true, "Head"), "size", new Vector3(0.4f, 0.4f, 0.4f));
		Add<BoxCollider>(Make("Body", enemy, new Vector3(0f, -0.1f, 0f), true, "Body"), "size", new Vector3(0.6f, 1.4f, 0.4f));
		GameObject hips = Make("Hips", Make("Skeleton", enemy));
		GameObject ragdoll = Make("Ragdoll", enemy, false);
		GameObject ragHips = Make("Rag Hips", ragdoll);
		foreach (string bone in new[] { "Head Bone", "LeftHand", "RightHand" })
		{
			Make(bone, hips, new Vector3(0f, 0.5f, 0f));
			Make("Rag " + bone, ragHips);
		}
		Animation restore = Add<Animation>(ragdoll);
		restore.AddClip(new AnimationClip("Restore", 1f), "Restore");
		EnemyRagDollManager rag = Add<EnemyRagDollManager>(ragdoll, "_parent", enemy.transform, "_localAnimationComponent", restore,
			"_ragDollDisableTime", 3f, "_targetBoneRootNode", hips, "_ragDollBoneRootNode", ragHips, "_ragdollRestorationClipName", "Restore");
		rag.GetBoneStructure(hips.transform, rag._targetBones);
		rag.GetBoneStructure(ragHips.transform, rag._ragDollBones);
		EnemyHealth health = Add<EnemyHealth>(enemy, "_ragDoll", rag,
			"_bodyParts", new[] { Add<Rigidbody>(ragHips.transform.GetChild(0).gameObject), Add<Rigidbody>(ragHips) },
			"_healthSource", Add<AudioSource>(enemy), "_bulletHitClips", Clips("Bullet Hit"), "_enemyDeathClips", Clips("Enemy Death"));
		Set(health, "_localEnemyReference", Add<Enemy>(enemy, "_enemyAttributes",
			new EnemyAttributes { ENEMY_SHOOTING_AWAKENING_INTERVAL = 1f, ENEMY_SHOOTING_INTENSITY = 3f, _enemyHealth = health }));
	}

	static void MakeHostage(GameObject level)
	{
		GameObject hostage = Make("Hostage", level, new Vector3(8f, 0f, 15f), true, "Hostage");
		Add<BoxCollider>(hostage, "center", new Vector3(0f, 0.3f, 0f), "size", new Vector3(0.6f, 2f, 0.4f));
		Add<AudioSource>(hostage);
		GameObject ragdoll = Make("Hostage Ragdoll", hostage, false);
		Add<Hostage>(hostage, "_localRagdoll", ragdoll, "_ragDollImpactPoint", Add<Rigidbody>(ragdoll), "_localDeathClips", Clips("Hostage Death"));
	}
}
