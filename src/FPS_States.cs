using UnityEngine;

/// <summary>
/// 	This class stores the state of the player.
/// </summary>
public class FPS_States : MonoBehaviour
{
	/// <summary>
	/// A plain holder of player state. The flags below have no setters here, so they keep their
	/// defaults.
	/// </summary>
	[SerializeField]
	Rigidbody _localRigidBody;

	public Camera _playerCamera;
	[HideInInspector]
	public MoveStates _moveState;
	[HideInInspector]
	public bool _isClimbing;
	[HideInInspector]
	public bool _canVault;

	bool _jumping;
	bool _crouched;
	bool _running;
	bool _aiming;

	/// <summary>
	/// Starts grounded, unlike FPS_Control, whose ground flag starts false until its first check.
	/// </summary>
	bool _isGrounded = true;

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
	/// 	Get a reference to the object rigidbody
	/// </summary>
	public Rigidbody localrigidbody
	{
		get
		{
			return _localRigidBody;
		}
	}
}
