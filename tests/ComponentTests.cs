/*
 * Drives the game through GameTest's helpers, which start the host, load level 1 through the menu
 * and run host commands. Each test then pokes a component directly and checks its fields, the
 * Unity objects it changed, or the text printed to Output. Dispose fails any test whose output
 * contains "Error:", so every call below must also log no error.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void RunMultiplierWalkingSpeedRunCheckAndGroundProbe()
	{
		StartLevel(1);
		FPS_Control control = Get<FPS_Control>("Player");
		Assert.Equal(2f, control.RunMultiplier());
		// The stamina field is private, so SetPrivate reaches it by reflection through
		// Scene.Field, which throws ArgumentException for a wrong name.
		SetPrivate(control, "_staminaAmmount", 50f);
		Assert.Equal(1.5f, control.RunMultiplier());
		control._stamina = false;
		Assert.Equal(2f, control.RunMultiplier());
		control._weight = 3;
		Assert.Equal(4f, control.RealWalkingSpeed());
		control._weight = 9;
		Assert.Equal(5f, control.RealWalkingSpeed());

		Run("axis Vertical 1");
		Assert.False(control.CheckRunning());
		// These methods are called by name with RequireReceiver, so a renamed or missing method
		// logs "Error: SendMessage … has no receiver!" and fails the test in Dispose.
		control.SendMessage("GroundCheck", null);
		control.localrigidbody.velocity = new Vector3(0f, 0f, 5f);
		control.SendMessage("setPlayerState", null);
		Assert.Equal(MoveStates.Walking, control._moveState);
		Run("call Player OnRun");
		Assert.True(control.CheckRunning());
		control.localrigidbody.velocity = new Vector3(0f, 0f, 10f);
		control.SendMessage("setPlayerState", null);
		Assert.Equal(MoveStates.Running, control._moveState);
		control.isAiming = true;
		Assert.False(control.CheckRunning());

		control.localrigidbody.velocity = new Vector3(2f, -5f, 0f);
		control.StickToGroundHelper();
		Assert.Equal(new Vector3(2f, 0f, 0f), control.localrigidbody.velocity);
		// Moved far from the level, the helper is expected to leave the downward velocity
		// untouched.
		control.transform.position = new Vector3(1000.42f, 1f, 0f);
		control.localrigidbody.velocity = new Vector3(2f, -5f, 0f);
		control.StickToGroundHelper();
		Assert.Equal(new Vector3(2f, -5f, 0f), control.localrigidbody.velocity);
	}

	[Fact]
	public void FootstepsPlayTheSurfaceClipAtTheStateVolumeOncePerStep()
	{
		StartLevel(1);
		FPS_Control control = Get<FPS_Control>("Player");
		FPSFootsteps footsteps = Get<FPSFootsteps>("Player");
		control._moveState = MoveStates.Running;
		footsteps.footStepsProcessing();
		footsteps.footStepsProcessing();
		// Two calls in one frame must produce exactly one play; "frames 19" then lets the frames
		// pass before the next step is taken at walking volume.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "Footsteps Audio plays once Concrete Step at volume 0.8"));
		Run("frames 19");
		control._moveState = MoveStates.Walking;
		footsteps.footStepsProcessing();
		Assert.Contains("Footsteps Audio plays once Concrete Step at volume 1", Output);
	}

	[Fact]
	public void MouseLookTurnsTheStoreModelsAndClampsThePitch()
	{
		Start();
		Run("call MainMenu OnOpenStore", "axis Mouse X 1", "axis Mouse Y 10", "frames 2");
		Vector3 angles = Find("Store Models").transform.localEulerAngles;
		Assert.Equal(30f, angles.y, 2);
		// 300 is a pitch of -60, because localEulerAngles reports angles in the range 0 to 360.
		Assert.Equal(300f, angles.x, 2);
	}

	[Fact]
	public void CullingSettingsReachTheCameras()
	{
		StartLevel(1);
		Assert.Equal(5f, Get<Camera>("Weapon Camera").layerCullDistances[0]);
		Assert.False(Get<Camera>("Weapon Camera").layerCullSpherical);
		Assert.Equal(400f, Get<Camera>("Scope Camera").layerCullDistances[0]);
		Assert.True(Get<Camera>("Scope Camera").layerCullSpherical);
	}

	[Fact]
	public void EdgeDetectionSendsTheSquaredThreshold()
	{
		StartLevel(1);
		Run("call Player OnShot", "frames 1");
		// 0.04 is 0.2 squared, compared to 5 decimal places.
		Assert.Equal(0.04f, Get<EdgeDetectEffect>("Scope Camera").material.GetFloat("_Treshold"), 5);
	}

	[Fact]
	public void GunFlashLightsWithinItsBoundsThenGoesOff()
	{
		StartLevel(1, true);
		Run("key Mouse0", "frames 1");
		Assert.True(Find("Muzzle Flash 0").activeSelf);
		Assert.InRange(Get<Light>("Muzzle Flash 0").intensity, 6f, 8f);
		Run("frames 4");
		Assert.False(Find("Muzzle Flash 0").activeSelf);
	}

	[Fact]
	public void NormalPositionRestoresThePoseOnEnable()
	{
		StartLevel(1);
		GameObject weapon = Find("Weapon 0");
		weapon.transform.localPosition = Vector3.one;
		weapon.transform.localEulerAngles = new Vector3(0f, 45f, 0f);
		weapon.SetActive(false);
		// Turning the weapon off and on again should run its enable handling, which resets the
		// pose moved above.
		weapon.SetActive(true);
		Assert.Equal(Vector3.zero, weapon.transform.localPosition);
		Assert.Equal(Vector3.zero, weapon.transform.localEulerAngles);
	}

	[Fact]
	public void EnemyAnimationHashesAreFilledOnWake()
	{
		// The hashes are static and survive earlier tests in the same static world, so they are
		// zeroed first to prove this start fills them.
		Enemy_Animation_Hashes._shoot = Enemy_Animation_Hashes._rotation = 0;
		StartLevel(1);
		Assert.Equal(Animator.StringToHash("Shoot"), Enemy_Animation_Hashes._shoot);
		Assert.Equal(Animator.StringToHash("Rotation"), Enemy_Animation_Hashes._rotation);
	}
}
