using UnityEngine;

/// <summary>
/// 	This class controls the game primitive physics and movement
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
public class FPS_Control : MonoBehaviour
{
	[Header("General References")]
	public Camera _playerCamera;
	public FPSAudioManager _playerAudioManager;
	public FPSAnimations _playerCameraAnimations;
	public FPSInputManager _localInputManager;
	[SerializeField]
	FPSFootsteps _localFootStepsManager;

	[Header("General Movement Settings")]
	public MoveStates _moveState;
	[Range(1f, 3f)]
	public float _runMultiplier;
	public AudioClip _breathingClip;
	[HideInInspector]
	public bool _isClimbing;
	[HideInInspector]
	public bool _canVault;
	[HideInInspector]
	public int _weight;

	Vector3 _groundContactNormal;
	float _currentSpeed;
	
	bool _previouslyGrounded;
	bool _isGrounded;
	bool _jump;
	bool _jumping;
	bool _crouched;
	bool _running;
	bool _aiming;

	public float _walkingSpeed = 5f;
	public float _crouchSpeed = 2f;
	public float _jumpForce = 10f;
	public bool _airControl = true;
	public bool _stamina = true;
	[Tooltip("The ammount of player stamina to decrement per second.")]
	public float _drainRate = 5f;
	[Tooltip("The domain in degrees for the collider to be walkable on steep elevations.")]
	public float _slopeRate = 60f;
	float _staminaAmmount = 100f;

	float _stickToGroundHelperDistance = .5f;
	float _fallSpeed = 50f;
	float _shellOffset = .1f;

	/// <summary>
	/// 	Checks if the player is currently crouchingCheck the state of crouching
	/// </summary>
	public bool isCrouched
	{
		get
		{
			return _crouched;
		}
	}

	/// <summary>
	/// 	Check is the player is currently jumping
	/// </summary>
	public bool isJumping
	{
		get
		{
			return _jumping;
		}
	}

	/// <summary>
	/// 	Get a reference to the object rigidbody
	/// </summary>
	public Rigidbody localrigidbody
	{
		get
		{
			// Calls GetComponent on every access. RequireComponent guarantees the component
			// exists.
			return GetComponent<Rigidbody>();
		}
	}

	/// <summary>
	/// 	Get a reference to the object capsule collider
	/// </summary>
	public CapsuleCollider localcapsuleCollider
	{
		get
		{
			return GetComponent<CapsuleCollider>();
		}
	}

	/// <summary>
	/// 	Check is the character is currently touching the ground
	/// </summary>
	public bool Grounded
	{
		get
		{
			return _isGrounded;
		}
	}
	
	/// <summary>
	/// Is the player aiming
	/// </summary>
	public bool isAiming
	{
		get
		{
			return _aiming;
		}
		set
		{
			_aiming = value;
		}
	}

	/// <summary>
	/// Sets the state of the local player including (idle, walking, running and crouched).
	/// </summary>
	void setPlayerState()
	{
		float _localspeedmag = localrigidbody.velocity.magnitude;

		// Running needs the run input and 85% of the weight-adjusted walk speed. With a speed of 5
		// and weight 0, that threshold is 4.25.
		float _minWalkSpeed = RealWalkingSpeed() * .85f;
		bool _noInputMagnitude = (_localInputManager.GetMovementInput() == Vector2.zero);

		// The state is only changed on the ground and when not jumping; in the air the last state
		// is kept.
		if (_isGrounded && !_jumping)
		{
			if (_localspeedmag > _crouchSpeed && !CheckRunning() && !_noInputMagnitude)
			{
				_moveState = MoveStates.Walking;
			}
			else if (_localspeedmag > _minWalkSpeed && !_noInputMagnitude)
			{
				_moveState = MoveStates.Running;
			}
			else if (_localspeedmag < _minWalkSpeed && _localspeedmag > _crouchSpeed * .85f && _crouched && !_noInputMagnitude)
			{
				_moveState = MoveStates.Crouched;
			}
			else if (_localspeedmag < _crouchSpeed * .5f)
			{
				_moveState = MoveStates.Idle;
			}
		}
	}

	/// <summary>
	/// Updates the duratin of local player stamina for running.
	/// </summary>
	void updateStaminaAmmount()
	{
		// The clamp runs before this frame's change, so stamina can go past 0 or 100 by one
		// frame's amount.
		_staminaAmmount = Mathf.Clamp(_staminaAmmount, 0, 100);

		if (CheckRunning())
		{
			_staminaAmmount -= _drainRate * Time.deltaTime;
		}
		else
		{
			_staminaAmmount += _drainRate * Time.deltaTime;
		}
	}

	/// <summary>
	/// Checks the state of the player collider/camera position when crouching.
	/// </summary>
	void checkCrouchedState()
	{
		float _speed = 8f;
	
		if (_crouched)
		{
			// The crouched capsule is 1.2 tall, centered at -0.4, so its bottom stays at -1, the
			// same as the 2-tall standing capsule.
			localcapsuleCollider.height = 1.2f;
			localcapsuleCollider.center = new Vector3(0f, -.4f, 0f);
			
			_playerCamera.transform.localPosition = Vector3.Lerp(_playerCamera.transform.localPosition, new Vector3(0f, .05f, 0f), Time.deltaTime * _speed);
		}
		else
		{
			localcapsuleCollider.height = 2;
			localcapsuleCollider.center = Vector3.zero;

			_playerCamera.transform.localPosition = Vector3.Lerp(_playerCamera.transform.localPosition, new Vector3(0f, .8f, 0f), Time.deltaTime * _speed);
		}
	}

	/// <summary>
	/// 	Updates the current speed of the player based on player state.
	/// </summary>
	/// <returns>The current speed of the player.</returns>
	float UpdateCurrentSpeed()
	{  
		if (_crouched)
		{
			return _crouchSpeed;
		}
		else
		{
			if (CheckRunning())
				return RealWalkingSpeed() * RunMultiplier();
			else
				return _aiming ? RealWalkingSpeed() * .7f: RealWalkingSpeed();
		}
	}

	/// <summary>
	/// 	Gets the value of the run multiplayer, this scales based on the player when they run.
	/// </summary>
	/// <returns>The multiplier. Greater than one.</returns>
	public float RunMultiplier()
	{
		if (_stamina)
			return 1.0f + (_staminaAmmount * (_runMultiplier - 1.0f) / 100f);
		else
			return _runMultiplier;
	}

	/// <summary>
	/// 	The real walking speed of the player including his weight.
	/// </summary>
	/// <returns>The player real walking speed.</returns>
	public float RealWalkingSpeed()
	{
		// Each weight step from 1 to 5 lowers walking speed. Weight 0 and any value outside 0 to 5
		// give full speed.
		switch (_weight)
		{
			case 0:
				return _walkingSpeed;
			case 1:
				return _walkingSpeed * .9f;
			case 2:
				return _walkingSpeed * .85f;
			case 3:
				return _walkingSpeed * .8f;
			case 4:
				return _walkingSpeed * .75f;
			case 5:
				return _walkingSpeed * .7f;
			default:
				return _walkingSpeed;
		}
	}

	/// <summary>
	/// 	Are the used is currently sprinting(running).
	/// </summary>
	/// <returns><c>true</c>if the player is running</returns>
	public bool CheckRunning()
	{
		Vector2 _localInput = _localInputManager.GetMovementInput(); 
		
		if (_localInputManager.isRunning)
		{
			_running = true;
		}

		// Running requires held run input, forward input (y > 0) and not aiming. Any failure
		// clears _running.
		if (_localInputManager.isRunning && _running && _localInput.y > 0f && !_aiming)
		{
			return true;
		}
		else
		{
			_running = false;
			return false;
		}
	}

	/// <summary>
	/// This method decides if to stick the player collider to the ground,
	/// to handle slopes better in order not to get multiples ray intersection effects, etc.
	/// </summary>
	public void StickToGroundHelper()
	{
		RaycastHit _localHit; 

		// The probe reaches from the capsule center to just under its bottom, plus the helper
		// distance. The shrunken radius keeps the cast clear of walls.
		if (Physics.SphereCast(transform.position, localcapsuleCollider.radius * (1.0f - _shellOffset), Vector3.down, out _localHit, localcapsuleCollider.height / 2f - localcapsuleCollider.radius + _stickToGroundHelperDistance, Physics.AllLayers, QueryTriggerInteraction.Ignore))
		{
			// Only walkable slopes, up to _slopeRate degrees, have velocity projected onto the
			// surface.
			if (Mathf.Abs(Vector3.Angle(_localHit.normal, Vector3.up)) < _slopeRate)
			{
				localrigidbody.velocity = Vector3.ProjectOnPlane(localrigidbody.velocity, _localHit.normal);
			}
		}
	}

	/// <summary>
	/// Upward distance above the player, this is used in the PlayerClimbing class 
	/// to determine the upward obstructions above a player.
	/// </summary>
	float UpwardDistance()
	{
		RaycastHit _localHit;
		float _localDist = 3f; // Default upward distance set to 3m
		
		// The cast starts at the capsule's bottom and reaches 10 units up. With no hit, the 3 unit
		// default is returned.
		if (Physics.SphereCast(transform.position + localcapsuleCollider.center - new Vector3(0, localcapsuleCollider.height / 2f, 0f), localcapsuleCollider.radius - .1f, Vector3.up, out _localHit, 10f))
			_localDist = _localHit.distance;

		return _localDist;
	}

	/// <summary>
	/// 	This method determines if the player is currently grounded
	/// </summary>
	void GroundCheck()
	{
		_previouslyGrounded = _isGrounded;
		RaycastHit _localHit;

		// The crouched check reaches 0.5 beyond the capsule, versus 0.05 standing, to cover the
		// gap while the camera and collider change.
		if (Physics.SphereCast(transform.position, localcapsuleCollider.radius * (1.0f - _shellOffset), Vector3.down, out _localHit,
		                       localcapsuleCollider.height / 2f - localcapsuleCollider.radius + (_crouched ? .5f : .05f), Physics.AllLayers, QueryTriggerInteraction.Ignore))
		{
			_isGrounded = true;
			_groundContactNormal = _localHit.normal;
		}
		else
		{
			_isGrounded = false;
			_groundContactNormal = Vector3.up;
		}

		// Jumping is only cleared on the frame of landing, from airborne to grounded.
		if (!_previouslyGrounded && _isGrounded && _jumping)
		{
			_jumping = false;
		}
	}

	void OnDrawGizmos()
	{
	}
}
