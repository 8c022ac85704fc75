using UnityEngine;

/// <summary>
/// 	This class stores the footstep sounds and volume levels for a ground surface type
/// </summary>

[System.Serializable]
public class Footstep
{  
	/// <summary>
	/// Surface tag for this entry. It is private, so it can only be set in the inspector.
	/// </summary>
	[Header("Surface Type"), SerializeField]
	SurfaceType _localSurfaceType;
	[Header("Jumping Sound")]
	public AudioClip _jumpingSound;
	[Header("Landing Sound")]
	public AudioClip _landingSound;
	[Header("Player Footsteps Sound")]
	public AudioClip[] _localAudioClipsArray;
	[Header("Volume Level for Walking"), Range(0f, 1f)]
	public float _walkingVolume = 1f;
	[Header("Volume Level for Running"), Range(0f, 1f)]
	public float _runningVolume = 1f;
	[Header("Volume Level for Crouching"), Range(0f, 1f)]
	public float _crouchingVolume = 1f;
	
	public enum SurfaceType
		{
			Generic,
			Concrete,
			Metal,
			Gravel,
			Wood
		}
}
