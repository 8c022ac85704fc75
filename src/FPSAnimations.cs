/*
 * Drives procedural first-person motion. Each physics step tilts the weapon toward mouse and
 * movement input, eases the head-bob object back to rest, and sways the weapon or aim center with
 * a breathing cycle. Each frame, while _isFiring is false, recoil eases back to rest. Recoil
 * enters through PlayRecoil, which checks the combined view pitch against the mouse controller's
 * limits and then starts a coroutine that turns the player root and pushes the recoil transform
 * back over a set time. That coroutine and Update act on the same two transforms and share
 * _currentRecoilAmmount, which caps upward recoil.
 */
using UnityEngine;
using System.Collections;

public class FPSAnimations : MonoBehaviour {
	[Header("General References")]
	[SerializeField] private FPS_Control _localFPSController;
	[SerializeField] private FPSInputManager _localInputManager;
	[SerializeField] private FPSMouseController _localMouseController;
	[SerializeField] private GameObject _cameraMoveAnimationsObjectReferece;
	[SerializeField] private Transform _weaponTiltTargetTransform;
	//*************************
	//******************VARIABLES FOR PLAYER BREATH ANIMATIONS
	[Header("Player Breathing Animations")]
	[SerializeField] private bool _useBreathingAnimations;
	/// The amount of time the player's breath will last.
	[SerializeField,Range(0,10)] private float _breathSpeed;
	
	/// This variable allows us to get the breathing amount.
	private float _breathAngle;
	
	/// The wepaon breath transform.
	[SerializeField] private Transform _weaponBreathTarget;
	
	/// The camera breath transform.
	[SerializeField] private Transform _cameraBreathTarget;
	
	/// The virtual center target transform.
	[SerializeField] private Transform _virtualCenter;
	
	
	//*************************
	//******************VARIABLES FOR MOTION PROCEDURAL ANIMATIONS
	[Header("Player Motion Procedural Animations")]
	[SerializeField] private float _crouchingHeadBobSpeed;
	[SerializeField] private float _walkingHeadBobSpeed;
	[SerializeField] private float _runningHeadBob;
	
	/// This variable allows us to know when we should start the motion animations.
	private float _motionAngle;
	
	/// The y axis velocity.
	private float _yVelocity;
	
	
	//*************************
	//******************VARIABLES FOR MOUSE HEAD BOB ROTATION VARIABLES
	[Header("Weapon Tilt Animations")]
	[SerializeField] private float _gunTiltSmoothing;
	
	/// The tilting angle.
	[SerializeField] private float _tiltingAngle;
	
	/// The maximim tilt angle.
	[SerializeField] private float _maxTiltAngle;


	[Space]
	[Header("Weapon Recoil")]
	[SerializeField] private Transform _playerRoot;
	[SerializeField] private Transform _playerRecoil;
	[SerializeField] private Camera _mainCamera;
	
	
	//*************************
	//******************VARIABLES FOR CAMERA SHAKE ANIMATION
	[Space]
	[Header("Explosion Effect")]
	[SerializeField] private bool _smooth;
	[SerializeField] private Transform _cameraExplosionShake; // i.e camera
	
	/// The shake ammount.
	private float _shakeAmmount;
	
	/// The shake duration.
	private float _shakeDuration;
	
	/// The shake speed.
	private float _shakeSpeed;
	
	/// The shake percentage.
	private float _shakePercentage;
	
	/// The start ammount.
	private float _startAmmount;
	
	/// The start percentage.
	private float _startPercentage;
	//*************************
	
	private bool _isRunning;
	[HideInInspector]public bool _isFiring;
	
	  private MoveStates _lastMoveState;
	  /// <summary>
	  /// Upward-recoil budget: each shot that still pitches up adds Time.deltaTime * 10, and Update
	  /// drains it at the same rate per frame while _isFiring is false.
	  /// </summary>
	  private float _currentRecoilAmmount;
	  private bool _isClimbing;
	  /// <summary>
	  /// Multiplier for head-bob sway; with 2, the walking yaw peaks at 2 / 2.5 = 0.8 degrees.
	  /// </summary>
	  private float _animationScale = 2;
	
	//*************************
	//******************VARIABLES FOR WEAPON HIT ANIMATIONS
	[Space]
	[Header("Weapon Hit Animations")]
	[SerializeField]private FPSAnimation _weaponHitAnimaiton = new FPSAnimation ();
	[SerializeField]private FPSAnimation _cameraHitAnimaiton = new FPSAnimation ();
	[Space]
	[Header("Weapon Fall Animations")]
	[SerializeField]private FPSAnimation _weaponFallAnimation = new FPSAnimation ();
	[SerializeField]private FPSAnimation _cameraFallAnimaiton = new FPSAnimation ();
	[Space]
	[Header("Jump Animations")]
	[SerializeField]private FPSAnimation _weaponJumpAnimaton = new FPSAnimation ();
	[SerializeField]private FPSAnimation _cameraJumpAnimation = new FPSAnimation ();
	[Space]
	[Header("Parkour Animation")]
	[SerializeField]private FPSAnimation _cameraParokourAnimation = new FPSAnimation ();
	
	
	[SerializeField] private float _smoothAmmount = 5f;
	//*************************
	
	/// Return the breathing speed for a sniper.
	/// The properties.
	public float setAimingBreath{
		// Setting this from code skips the 0 to 10 Range limit, which Unity applies only in the
		// inspector.
		get { return _breathSpeed; }
		set { _breathSpeed = value;}
	}
	
	private void Update()
	{
		if (!_isFiring) {
			// Easing at Time.deltaTime * 10 closes a share of the gap each frame, so the pose
			// nears rest with no fixed end time; a running Recoil coroutine pulls the same
			// transforms the other way.
			_playerRecoil.localPosition = Vector3.Lerp (_playerRecoil.localPosition, Vector3.zero, Time.deltaTime * 10);
			_playerRoot.localRotation = Quaternion.Slerp (_playerRoot.localRotation, Quaternion.identity, Time.deltaTime * 10);
			// Draining stops once the budget is at or below zero, though the last step can leave
			// it slightly negative.
			if (_currentRecoilAmmount > 0) {
				_currentRecoilAmmount -= Time.deltaTime * 10;
			}
		}
	}
	
	/// <summary>
	/// These layers run on the physics step, where Time.deltaTime returns the fixed step, so their
	/// rates do not follow the frame rate.
	/// </summary>
	private void FixedUpdate()
	{
		weaponTiltAnimations ();
		MoveAnimations ();
		handleBreathing ();
	}
	
	/// This method is called to tilt the gun to cover for mouse and movement inputs.
	private void weaponTiltAnimations()
	{
		// Any mouse or movement input sets a tilt target; otherwise the weapon eases back to
		// identity. Mouse X is negated into yaw, so with MouseX 0.5 and _tiltingAngle 4 the yaw is
		// -2 degrees, which a _maxTiltAngle of 1.5 clamps to -1.5.
		if (_localInputManager.MouseX != 0 || _localInputManager.MouseY != 0 || _localInputManager.GetMovementInput() != Vector2.zero) 
		{
			//this part is for the mouse turning
			float mouseTiltAmmountX = Mathf.Clamp(_localInputManager.MouseX * -_tiltingAngle , -_maxTiltAngle , _maxTiltAngle);  
			float mouseTiltAmmountY = Mathf.Clamp(_localInputManager.MouseY * _tiltingAngle , -_maxTiltAngle , _maxTiltAngle);  
			Quaternion targetRotation = Quaternion.Euler (mouseTiltAmmountY , mouseTiltAmmountX , 0);
			
			// Each step eases a share of the remaining angle set by Time.deltaTime *
			// _gunTiltSmoothing; a factor of 1 or more jumps straight to the target.
			_weaponTiltTargetTransform.localRotation = Quaternion.Slerp (_weaponTiltTargetTransform.localRotation,
			                                                             targetRotation,
			                                                             Time.deltaTime * _gunTiltSmoothing);
			
		}
		else 
		{
			_weaponTiltTargetTransform.localRotation = Quaternion.Slerp (_weaponTiltTargetTransform.localRotation,
			                                                             Quaternion.identity,
			                                                             Time.deltaTime * _gunTiltSmoothing);
		}
	}
	
	/// This method replicates our body motion procedural animations.
	private void MoveAnimations()
	{
		ResetMoving ();

	}
	/// This method resets the player motion proce dural animations.

	private void ResetMoving()
	{
	
		
		// Snapping the phase to 0 or PI, where Sin is zero, lets the next bob cycle start from
		// neutral sway. Picking PI flips which way the first sway goes. Random.Range(0,100) gives
		// an int from 0 to 99, half of them even.
		if (_motionAngle != 0 && _motionAngle != Mathf.PI) 
		{
			_motionAngle = Random.Range(0,100)%2==0 ? 0 : Mathf.PI;
		}
		
		_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Lerp ( _cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.identity, Time.deltaTime * 10);
				
	}
	
	/// This method replicates when the player is moving animations.
	private void IsMoving(float _speed ,MoveStates _localMoveState)
	{

		
		// The phase advances by _speed radians per second; past 2π it resets to 0 instead of
		// wrapping, so the overshoot is dropped.
		_motionAngle += _speed * Time.deltaTime;
		
		if(_motionAngle>2 * Mathf.PI)
		{
			_motionAngle = 0;		
		}
		
		
		
		if (_localMoveState == MoveStates.Walking || _localMoveState == MoveStates.Crouched) 
		{
			// -Sin·Cos equals -0.5·Sin(2a), so pitch bobs at twice the yaw frequency; a = π/4 with
			// scale 2 gives a target of -1. SmoothDamp starts from the quaternion's y component,
			// and _yVelocity carries its velocity across calls, shared with the running branch.
			float smoothValue = Mathf.SmoothDamp (_cameraMoveAnimationsObjectReferece.transform.localRotation.y, (Mathf.Sin (_motionAngle) * Mathf.Cos (_motionAngle) * -1) * _animationScale, ref _yVelocity, .125f);
			
			
			
			// Walking and crouching scale pitch by 1.75 and yaw by 1/2.5; running uses 2 and 1/2,
			// giving a larger sway. Other move states leave the rotation unchanged.
			_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Slerp (_cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.Euler (smoothValue * _animationScale * 1.75f, Mathf.Sin (_motionAngle) * _animationScale / 2.5f, 0), Time.deltaTime * _speed);
		} else if (_localMoveState == MoveStates.Running) {
			
			
			
			float smoothValue = Mathf.SmoothDamp (_cameraMoveAnimationsObjectReferece.transform.localRotation.y, (Mathf.Sin (_motionAngle) * Mathf.Cos (_motionAngle) * -1) * _animationScale, ref _yVelocity, .125f);
			
			
			
			_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Slerp (_cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.Euler (smoothValue * _animationScale * 2f, Mathf.Sin (_motionAngle) * _animationScale / 2, 0), Time.deltaTime * _speed);
			
		} 
		
		
		
	}

	private void handleBreathing()
	{
		if (_useBreathingAnimations) {

			// The breath phase advances by _breathSpeed radians per second and resets to 0 past
			// 2π.
			_breathAngle += _breathSpeed * Time.deltaTime;
		
			if (_breathAngle > 2 * Mathf.PI) {
				_breathAngle = 0;
			}
			
			

				if (_localFPSController.isAiming) {
					// While aiming, the target Euler(Cos, Sin) traces a one-degree circle and is
					// written to _virtualCenter. The blend starts from _weaponBreathTarget's
					// rotation, which this branch leaves unchanged. With a 0.02 s step and speed
					// 5, the factor Time.deltaTime * 10 * _breathSpeed reaches 1, so the circle
					// point is used directly.
					Quaternion breathingRotation = Quaternion.Slerp (_weaponBreathTarget.localRotation, Quaternion.Euler (Mathf.Cos (_breathAngle), Mathf.Sin (_breathAngle), 0), Time.deltaTime * 10 * _breathSpeed);
					_virtualCenter.localRotation = breathingRotation;

						
				} else {
					// Outside aiming, the weapon pitches by Sin·Cos, at most 0.5 degrees and at
					// twice the yaw frequency, and yaws by Sin / 2. Meanwhile the camera breath
					// eases back and the virtual center snaps to rest.
					Quaternion breathingRotation = Quaternion.Slerp (_weaponBreathTarget.localRotation, Quaternion.Euler (Mathf.Sin (_breathAngle) * Mathf.Cos (_breathAngle), Mathf.Sin (_breathAngle) / 2, 0), Time.deltaTime * 10 * _breathSpeed);
					_weaponBreathTarget.localRotation = breathingRotation;
					_cameraBreathTarget.localRotation = Quaternion.Slerp (_cameraBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
					_virtualCenter.transform.localPosition = Vector3.zero;
					_virtualCenter.transform.localRotation = Quaternion.identity;
				}
		} else 
		{
			// With breathing off, both breath targets ease to identity and the virtual center
			// resets at once on every step.
			_cameraBreathTarget.localRotation = Quaternion.Slerp (_cameraBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
			_weaponBreathTarget.localRotation = Quaternion.Slerp (_weaponBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
			_virtualCenter.transform.localPosition = Vector3.zero;
			_virtualCenter.transform.localRotation = Quaternion.identity;
		}
	}

	    public void PlayRecoil(bool _aiming , float _recoilAmount, float _recoilAmountAiming, float _minSideWaysRecoil, float _maxSideWaysRecoil, float _recoilTimer, bool _kickBack, float _weaponKick, bool _limitUpwardRecoil, float _maxUpwardsRecoil)
    {
        // For a rotation about x alone, q.x is the Sin of half the angle, so q.x * Rad2Deg * 2
        // approximates the pitch in degrees. 20 degrees gives 0.1736 * 57.3 * 2 ≈ 19.9, while 60
        // degrees gives about 57.3.
        float cameraAngle = _mainCamera.transform.localRotation.x * Mathf.Rad2Deg * 2;
        float playerAngle = _playerRoot.transform.localRotation.x * Mathf.Rad2Deg * 2;
        // Recoil starts only when the summed camera and root pitch lies strictly inside the mouse
        // controller's vertical limits; otherwise the shot adds no recoil.
        bool canRecoil = (cameraAngle + playerAngle) > _localMouseController._minimum_YAngle && (cameraAngle + playerAngle) < _localMouseController._maximum_YAngle;
        if (canRecoil)
        {
            // Each accepted shot starts its own coroutine, so rapid shots can overlap, with each
            // pulling toward its own end pose.
            StartCoroutine(Recoil(_aiming , _recoilAmount , _recoilAmountAiming, _minSideWaysRecoil, _maxSideWaysRecoil, _recoilTimer, _kickBack, _weaponKick, _limitUpwardRecoil, _maxUpwardsRecoil));
        }
    }

	    private IEnumerator Recoil(bool _aiming , float _recoilAmount, float _recoilAmountAiming, float _minSideWaysRecoil, float _maxSideWaysRecoil, float _recoilTimer, bool _kickBack, float _weaponKick, bool _limitUpwardRecoil, float _maxUpwardsRecoil)
    {
        // Amounts are negated so they pitch the view up, since a positive Euler x rotation in
        // Unity tilts down. Aiming uses its own amount and 60 percent of the kick.
        float _recoilIntensity = _aiming ? -_recoilAmountAiming : -_recoilAmount;
        float _kick = _aiming ? -_weaponKick * 0.6f : -_weaponKick;
        Vector3 _endPosition = Vector3.zero;
        Quaternion _endRotation = Quaternion.identity;
        if (_limitUpwardRecoil)
        {
            if (_currentRecoilAmmount < _maxUpwardsRecoil)
            {
                // The end pose is taken relative to the root's current rotation, adding pitch plus
                // a random yaw between the two side limits.
                _endRotation = _playerRoot.localRotation * Quaternion.Euler(new Vector3(_recoilIntensity, Random.Range(_minSideWaysRecoil, _maxSideWaysRecoil), 0));
                _currentRecoilAmmount += Time.deltaTime * 10;
            }
            else
            {
                // Once the budget is spent, only sideways recoil is added.
                _endRotation = _playerRoot.localRotation * Quaternion.Euler(new Vector3(0, Random.Range(_minSideWaysRecoil, _maxSideWaysRecoil), 0));
              
            }
        }
        else
        {
            _endRotation = _playerRoot.localRotation * Quaternion.Euler(new Vector3(_recoilIntensity, Random.Range(_minSideWaysRecoil, _maxSideWaysRecoil), 0));
        }

        if (_kickBack)
        {
            // The push-back on z is random between kick/200 and kick/100; a weapon kick of 2 while
            // not aiming gives -0.01 to -0.02.
            _endPosition = _playerRecoil.localPosition + new Vector3(0, 0, Random.Range(_kick / 200, _kick / 100));
        }

        float _t = 0;
        while (_t < 1f)
        {
            // _t grows by Time.deltaTime / _recoilTimer, so the motion lasts about _recoilTimer
            // seconds. A timer of 0 makes _t infinite, so the first step lands on the end pose.
            _t += Time.deltaTime / _recoilTimer;
            if (_kickBack)
            {
                // Lerping from the already moved position with a rising _t speeds up toward the
                // end, and the last pass, with _t at or above 1, lands exactly on the target.
                _playerRecoil.localPosition = Vector3.Lerp(_playerRecoil.localPosition, _endPosition, _t);
            }
            _playerRoot.localRotation = Quaternion.Slerp(_playerRoot.localRotation, _endRotation, _t);
            yield return null;
        }
    }
	
}
