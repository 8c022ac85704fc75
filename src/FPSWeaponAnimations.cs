using UnityEngine;

/// <summary>
/// 	This script defines all animations for a given weapon on the player.
/// 	Each weapon has its own animations and states for movement, reloading, firing, etc.
/// </summary>

[RequireComponent(typeof(FPSWeapon))]
public class FPSWeaponAnimations : MonoBehaviour
{
	[Space, Header("General References"), SerializeField]
	private FPSWeapon _localWeaponComponent;
	[SerializeField]
	Animation _localAnimationComponent;
	[SerializeField]
	FPSAudioManager _localAudioManager;
	[SerializeField]
	AnimationTime _idleAnimationTime;
	[SerializeField]
	AudioClip _shootAudioClip;
	[SerializeField]
	AnimationTime _fireAnimationTime;
	[SerializeField]
	AnimationTime _drawAnimationTime;
	[SerializeField]
	AudioClip _weaponDrawClip, _weaponHideClip;
	
	[Space, Header("Weapon Melee Animations"), SerializeField]
	bool _melee;
	[SerializeField]
	AudioClip _meleeSound;
	
	[Space, Header("Vault Animations"), SerializeField]
	bool _vault;
	[SerializeField]
	AudioClip _vaultSound;
	[SerializeField]
	AnimationTime _vaultAnimationTime;

	[SerializeField]
	AudioClip _normaleReloadSound, _completeReloadSound;
	[SerializeField]
	AnimationTime _reloadAnimationTime;
	public bool _isReloading;
	
	[Space, Header("Weapon Reload Bullet by Bullet Animations"), SerializeField]
	bool _reloadBYB;
	[SerializeField]
	AudioClip _startReloadClip, _insertReloadClip, _stopReloadClip;
	
	[Space, Header("Move Animations"), SerializeField]
	GameObject _moveAnimationObject;
	[SerializeField]
	Vector3 _runningPosition;
	[SerializeField]
	Vector3 _runningRotation;

	float _yVelocity;
	float _angle;

	[Space, Header("Weapon Idle Animation"), SerializeField]
	bool _weaponIdle = true;
	[SerializeField]
	string _idleAnimation = "Idle";
	[SerializeField, Range(0, 2)]
	float _weaponIdleAnimationSpeed = 1f;
	
	[Space, Header("Fire Animation Handling"), SerializeField]
	bool _weaponfire = true;
	[SerializeField]
	string _shootAnimation = "Fire";
	[SerializeField]
	string _aimedShootAnimation = "Fire";
	[SerializeField, Range(0, 2)]
	float _weaponFireAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _shootVolume = .5f;

	[Space, Header("Weapon Draw Animations"), SerializeField]
	bool _weaponDraw = true;
	[SerializeField]
	string _drawAnimation = "Draw";
	[SerializeField, Range(0, 2)]
	float _weaponDrawAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _drawClipVolume = .5f;
	
	[Space, Header("Weapon Hide Animations"), SerializeField]
	bool _weaponHide = true;
	[SerializeField]
	string _hideAnimation = "Draw";
	[SerializeField]
	AnimationTime _weaponHideAnimationTime = AnimationTime.Reverse;
	[SerializeField, Range(0, 2)]
	float _weaponHideAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _weaponHideClipVolume = .5f;
	
	[SerializeField]
	string _meleeAnimation = "Melee";
	[SerializeField]
	AnimationTime _meleeAnimationTime = AnimationTime.Random;
	[SerializeField, Range(0, 2)]
	float _weaponMeleeAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _meleeVolume = .5f;
	
	[SerializeField]
	string _vaultAnimation = "Vault";
	[SerializeField, Range(0, 2)]
	float _vaultAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _vaultVolume = .5f;
	
	[Space, Header("Weapon Reload Animations"), SerializeField]
	bool _reload = true;
	[SerializeField]
	string _normalReloadAnimation = "Reload";
	[SerializeField]
	string _completeReloadAnimation = "Reload";
	[SerializeField, Range(0, 2)]
	float _weaponReloadAnimationSpeed = 1f;
	[Range(0f, 1f), SerializeField]
	float _reloadVolume = .5f;

	[SerializeField]
	string _startReload = "Start";
	[SerializeField]
	string _insertReload = "Insert";
	[SerializeField]
	string _stopReload = "Stop";

	[SerializeField]
	string _runAnimationName = "Run Animation";
	[SerializeField]
	float _animatonSpeed = 10f;
	[SerializeField]
	float _animaeScale = 1f;

	/// <summary>
	/// Indexed by AnimationTime: index 0 plays forward at speed 1, index 1 plays backward at speed
	/// -1. Random picks one of the two.
	/// </summary>
	static readonly float[] AnimationTimes = { 1f, -1f };
	
	/// <summary>
	/// 	Gets the weapon component.
	/// </summary>
	/// <value>The weapon.</value>
	public FPSWeapon weapon
	{  
		get
		{
			return _localWeaponComponent;
		}
	}

	/// <summary>
	/// Returns the time of the vault animation.
	/// </summary>
	/// <returns>The vault time.</returns>
	public float GetVaultTime()
	{
		// Returns 0 when vault is disabled, so callers can wait on this value without checking the
		// flag first.
		return _vault ? _localAnimationComponent[_vaultAnimation].length : 0f;
	}

	/// <summary>
	/// 	Returns the time of the melle animation
	/// </summary>
	/// <returns>The melee time.</returns>
	public float GetMeleeTime()
	{
		return _melee ? _localAnimationComponent[_meleeAnimation].length : 0f;
	}

	/// <summary>
	/// 	Returns the time of the reload animation
	/// </summary>
	/// <returns>The reload time in sconds.</returns>
	/// <param name="_isEmpty">If set to <c>true</c> use complete reload length; otherwise use the length of the normal reload.</param>
	public float GetReloadTime(bool _isEmpty)
	{
		// An empty weapon uses the complete reload clip and any other weapon uses the normal one.
		// Both return 0 when reloading is disabled.
		if (_isEmpty)
			return _reload ? _localAnimationComponent[_completeReloadAnimation].length : 0f;
		else
			return _reload ? _localAnimationComponent[_normalReloadAnimation].length : 0f;
	}
	
	/// <summary>
	/// 	Returns the start reload time.
	/// </summary>
	/// <returns>The Bullet by Bullet start reload time.</returns>
	public float GetStartReloadTime()
	{
		// This getter, the two below and the matching Play methods are gated by _reloadBYB.
		return _reloadBYB ? _localAnimationComponent[_startReload].length : 0f;
	}

	/// <summary>
	/// 	Return the insert reload time
	/// </summary>
	/// <returns>The Bullet by Bullet insert bullet in reload time.</returns>
	public float GetInsertBulletTime()
	{
		return _reloadBYB ? _localAnimationComponent[_insertReload].length : 0f;
	}

	/// <summary>
	/// 	Return the stop reload time
	/// </summary>
	/// <returns>The Bullet by Bullet stop reload time.</returns>
	public float GetStopReloadTime()
	{ 	
		return _reloadBYB ? _localAnimationComponent[_stopReload].length : 0f;
	}

	/// <summary>
	/// 	Return the weaponn draw of this weapon
	/// </summary>
	/// <returns>The draw time.</returns>
	public float GetDrawTime()
	{
		return _weaponDraw ? _localAnimationComponent[_drawAnimation].length : 0f;
	}
	
	/// <summary>
	/// Returns 0 when hiding is disabled. By default this reads the same "Draw" clip, which is
	/// played backward.
	/// </summary>
	public float GetHideTime()
	{
		return _weaponHide ? _localAnimationComponent[_hideAnimation].length : 0f;
	}

	/// <summary>
	/// 	Plays the normal idle animation of the weapon
	/// </summary>
	public void PlayIdleAnimation()
	{  
		// Stopping every clip first means only the requested clip plays. The same holds for every
		// Play method except the shooting ones.
		_localAnimationComponent.Stop();
		
		if (_weaponIdle)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_idleAnimationTime);
	
			_localAnimationComponent[_idleAnimation].speed = _currentAnimationSpeed * _weaponIdleAnimationSpeed;
			// For a negative speed the playhead starts at the clip's end, so the clip runs
			// backward to 0. For a positive speed it starts at 0.
			_localAnimationComponent[_idleAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_idleAnimation].length : 0f;
			_localAnimationComponent.Play(_idleAnimation);
		}
	}

	/// <summary>
	/// 	This method plays your weapon Vault Animation.
	/// </summary>
	public void PlayVaultAnimation()
	{  
		_localAnimationComponent.Stop();

		if (_vault)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_vaultAnimationTime);
		
			_localAnimationComponent[_vaultAnimation].speed = _currentAnimationSpeed * _vaultAnimationSpeed;
			_localAnimationComponent[_vaultAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_vaultAnimation].length : 0f;
			_localAnimationComponent.Play(_vaultAnimation);
			
			_localAudioManager.playGenericSound(_vaultSound, _vaultVolume);
		}	
	}
	
	/// <summary>
	/// 	This method plays the melee animation.
	/// </summary>
	public void PlayMeleeAnimaiton()
	{  
		_localAnimationComponent.Stop();
		if (_melee)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_meleeAnimationTime);
			
			_localAnimationComponent[_meleeAnimation].speed = _currentAnimationSpeed * _weaponMeleeAnimationSpeed;
			_localAnimationComponent[_meleeAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_meleeAnimation].length : 0f;
			_localAnimationComponent.Play(_meleeAnimation);
			_localAudioManager.playGenericSound(_meleeSound, _meleeVolume);
		}	
	}
	
	/// <summary>
	/// 	This method plays the weapon draw animation.
	/// </summary>
	public void PlayDrawAnimation()
	{  
		_localAnimationComponent.Stop();
		if (_weaponDraw)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_drawAnimationTime);
		
			_localAnimationComponent[_drawAnimation].speed = _currentAnimationSpeed * _weaponDrawAnimationSpeed;
			_localAnimationComponent[_drawAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_drawAnimation].length : 0f;
			_localAnimationComponent.Play(_drawAnimation);
			
			_localAudioManager.playGenericSound(_weaponDrawClip, _drawClipVolume);
		}	
	}

	/// <summary>
	/// 	This method plays the weapon hide animation.
	/// </summary>
	public void PlayHideAnimation()
	{  
		_localAnimationComponent.Stop();
	
		if (_weaponHide)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_weaponHideAnimationTime);
			
			_localAnimationComponent[_hideAnimation].speed = _currentAnimationSpeed * _weaponHideAnimationSpeed;
			_localAnimationComponent[_hideAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_hideAnimation].length : 0f;
			_localAnimationComponent.Play(_hideAnimation);
			
			_localAudioManager.playGenericSound(_weaponHideClip, _weaponHideClipVolume);
		}
	}
	
	/// <summary>
	/// 	This method plays the reload animaton.
	/// </summary>
	/// <param name="_localEmpty">Is the weapon empty?</param>
	public void PlayReloadAnimation(bool _localEmpty)
	{  
		_localAnimationComponent.Stop();
		if (_localEmpty)
		{
			if (_reload)
			{       
				float _currentAnimationSpeed = getLocalAnimationSpeed(_reloadAnimationTime);
				
				_localAnimationComponent[_completeReloadAnimation].speed = _currentAnimationSpeed * _weaponReloadAnimationSpeed;
				_localAnimationComponent[_completeReloadAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_completeReloadAnimation].length : 0f;
				_localAnimationComponent.Play(_completeReloadAnimation);

				_localAudioManager.PlayReloadSound(_completeReloadSound, _reloadVolume);
			}
		}
		else
		{	
			if (_reload)
			{
				float _currentAnimationSpeed = getLocalAnimationSpeed(_reloadAnimationTime);
				
				_localAnimationComponent[_normalReloadAnimation].speed = _currentAnimationSpeed * _weaponReloadAnimationSpeed;
				_localAnimationComponent[_normalReloadAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_normalReloadAnimation].length : 0f;
				_localAnimationComponent.Play(_normalReloadAnimation);
				
				_localAudioManager.PlayReloadSound(_normaleReloadSound, _reloadVolume);
			}
		}
	}
	
	/// <summary>
	/// 	Plays the (Bullet by Bullet) start reload animation.
	/// </summary>	
	public void PlayStartReload()
	{  
		_localAnimationComponent.Stop();
		
		if (_reloadBYB)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_reloadAnimationTime);
			
			_localAnimationComponent[_startReload].speed = _currentAnimationSpeed * _weaponReloadAnimationSpeed;
			_localAnimationComponent[_startReload].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_startReload].length : 0f;
			_localAnimationComponent.Play(_startReload);

			_localAudioManager.PlayReloadSound(_startReloadClip, _reloadVolume);
		}
	}

	/// <summary>
	/// 	Plays the (Bullet by Bullet) Reload instance e.g(Adding one Bullet into the magazine)
	/// </summary>
	public void PlayInsertReload()
	{  
		_localAnimationComponent.Stop();
		if (_reloadBYB)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_reloadAnimationTime);
			
			_localAnimationComponent[_insertReload].speed = _currentAnimationSpeed * _weaponReloadAnimationSpeed;
			_localAnimationComponent[_insertReload].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_insertReload].length : 0f;
			_localAnimationComponent.Play(_insertReload);
			_localAudioManager.PlayReloadSound(_insertReloadClip, _reloadVolume);
		}
	}
	
	/// <summary>
	/// 	Plays the (Bullet by Bullet) Reload stop reload Animation.
	/// </summary>
	public void PlayStopReload()
	{  
		_localAnimationComponent.Stop();
		
		if (_reloadBYB)
		{
			float _currentAnimationSpeed = getLocalAnimationSpeed(_reloadAnimationTime);
			
			// Unlike the other reload clips, the stop clip ignores _weaponReloadAnimationSpeed.
			_localAnimationComponent[_stopReload].speed = _currentAnimationSpeed;
			_localAnimationComponent[_stopReload].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_stopReload].length : 0f;
			_localAnimationComponent.Play(_stopReload);
			
			_localAudioManager.PlayReloadSound(_stopReloadClip, _reloadVolume);
		}
	}
	
	/// <summary>
	/// 	Stops the reloading process.
	/// </summary>
	public void StopReload()
	{  
		_localAnimationComponent.Stop();
		
		_localAudioManager.StopReload();
	}

	/// <summary>
	/// 	This methods plays the shooting animation
	/// </summary>
	/// <param name="_localAiming">If set to <c>true</c>, plays the aimed version of the shooting animation.</param>
	public void PlayShootingAnimation(bool _localAiming)
	{  
		// Shooting does not call Stop, so a fire clip can start over whatever clip is playing, and
		// each shot rewinds it.
		if (_localAiming)
		{
			if (_weaponfire)
			{
				float _currentAnimationSpeed = getLocalAnimationSpeed(_fireAnimationTime);
				
				_localAnimationComponent[_aimedShootAnimation].speed = _currentAnimationSpeed * _weaponFireAnimationSpeed;
				_localAnimationComponent[_aimedShootAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_aimedShootAnimation].length : 0f;
				_localAnimationComponent.Play(_aimedShootAnimation);
				
				_localAudioManager.PlayShot(_shootAudioClip, _shootVolume);
			}
		}
		else
		{
			if (_weaponfire)
			{
				float _currentAnimationSpeed = getLocalAnimationSpeed(_fireAnimationTime);
				
				_localAnimationComponent[_shootAnimation].speed = _currentAnimationSpeed * _weaponFireAnimationSpeed;
				_localAnimationComponent[_shootAnimation].time = _currentAnimationSpeed < 0f ? _localAnimationComponent[_shootAnimation].length : 0f;
				_localAnimationComponent.Play(_shootAnimation);
				
				_localAudioManager.PlayShot(_shootAudioClip, _shootVolume);
			}
		}
	}

	/// <summary>
	/// 	This method adds force to the aim breathing movement of the weapon
	/// 	to simulate a jerk effect due to the large ammount of recoil the weapon generates.
	/// </summary>
	/// <param name="_localAiming">If set to <c>true</c> if the weapon is being aimed.</param>
	/// <param name="_jerkAmmount">The ammount of jerk force to add to the aiming movement.</param>
	public void PlaySniperProceduralShootingAnimation(bool _localAiming, float _jerkAmmount)
	{ 
		// Adds recoil to the weapon's aim breathing value instead of playing a clip. It does
		// nothing unless the weapon is aimed.
		if (_localAiming && _weaponfire)
		{
			weapon._aimBreathingMovement += _jerkAmmount;
			_localAudioManager.PlayShot(_shootAudioClip, _shootVolume);
		}
	}

	/// <summary>
	/// 	Defines the weapon animation state for the various movements e.g idle, running, and walking 
	/// </summary>
	public void MoveAnimations()
	{
		// Idle eases the move object back toward zero unless running. isRunning then either poses
		// the weapon for running or eases it back again.
		if (weapon._localFPSControl._moveState != MoveStates.Running)
			isIdle();
		isRunning(weapon._localFPSControl._moveState);
	}

	/// <summary>
	/// 	Animations the for the player running
	/// </summary>
	/// <param name="_localState">Local state.</param>
	public void isRunning(MoveStates _localState)
	{
		// The running pose is blocked while reloading or climbing, so those actions keep the
		// weapon at its origin.
		if (_localState == MoveStates.Running && !_isReloading && !weapon._localFPSControl._isClimbing)
		{
			// The lerp factor is speed times deltaTime. At 10 and 60 fps that is about 0.17 per
			// frame, and it overshoots once it goes above 1, around 10 fps.
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(_runningRotation), _animatonSpeed * Time.deltaTime);
			transform.localPosition = Vector3.Lerp(transform.localPosition, _runningPosition, _animatonSpeed * Time.deltaTime);
		}
		else
		{
			stopRunning();
		}
	}

	/// <summary>
	/// 	Animations for the player walking.
	/// </summary>
	/// <param name="_localSpeed">Local speed.</param>
	public void isWalking(float _localSpeed)
	{
		_angle += Time.deltaTime * _localSpeed;
		// Wraps the phase after one full turn (2π) so the angle stays bounded.
		if ((_angle > Mathf.PI * 2.0f))
			_angle = 0;

		// y_Pos is computed and its damping velocity is updated, but the result is never applied.
		float y_Pos = Mathf.SmoothDamp(_moveAnimationObject.transform.position.y, ((Mathf.Sin(_angle) * Mathf.Cos(_angle)) * -1.0f) / (_animaeScale * 5), ref _yVelocity, 0.125f);
		// The bob radius is 1/(10*_animaeScale). For a scale of 1 that is 0.1 units. A scale of 0
		// divides by zero.
		_moveAnimationObject.transform.localPosition = new Vector3(Mathf.Sin(_angle) / (_animaeScale * 10), (Mathf.Cos(_angle) / (_animaeScale * 10)), _moveAnimationObject.transform.localPosition.z);
	}

	/// <summary>
	/// 	Stops the running animation.
	/// </summary>
	public void stopRunning()
	{
		_moveAnimationObject.transform.localPosition = Vector3.Lerp(_moveAnimationObject.transform.localPosition, Vector3.zero, Time.deltaTime * _animatonSpeed);
		_moveAnimationObject.transform.localRotation = Quaternion.Slerp(_moveAnimationObject.transform.localRotation, Quaternion.identity, _animatonSpeed * Time.deltaTime);

		// While aiming, the weapon root is left alone so the aim pose is kept.
		if (!weapon._localFPSControl.isAiming)
		{
			returnToOrigin();
		}
	}

	/// <summary>
	/// 	Returns the object to idle position.
	/// </summary>
	public void returnToOrigin()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, _animatonSpeed * Time.deltaTime);
		transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.identity, _animatonSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// 	Animations for the player idle.
	/// </summary>
	void isIdle()
	{
		_moveAnimationObject.transform.localPosition = Vector3.Lerp(_moveAnimationObject.transform.localPosition, Vector3.zero, Time.deltaTime * _animatonSpeed);
		_moveAnimationObject.transform.localRotation = Quaternion.Slerp(_moveAnimationObject.transform.localRotation, Quaternion.identity, _animatonSpeed * Time.deltaTime);

		if (!weapon._localFPSControl.isAiming)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, Time.deltaTime * _animatonSpeed);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.identity, _animatonSpeed * Time.deltaTime);
		}

		// A bob phase other than 0 or π is reset to one of the two at random.
		if (_angle != 0 && _angle != Mathf.PI)
		{
			_angle = UnityEngine.Random.Range(0, 100) % 2 == 0 ? 0 : Mathf.PI;
		}
	}

	/// <summary>
	/// The enum value is used as an index, so any AnimationTime other than Random must be 0 or 1.
	/// </summary>
	float getLocalAnimationSpeed(AnimationTime _localAnimationTime)
	{
		if (_localAnimationTime == AnimationTime.Random)
			return AnimationTimes[UnityEngine.Random.Range(0, 2)];
		else
			return AnimationTimes[(int)_localAnimationTime];
	}
}
