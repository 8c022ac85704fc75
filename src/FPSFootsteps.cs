using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FPSFootsteps : MonoBehaviour {
	[Header("General References")]
	[SerializeField] private FPS_Control _localFPSControl;
	[SerializeField] private FPSAudioManager _localAudioManager;
	//sound files for the surface types
	private List<string> _surfaces = new List<string>{"Generic" ,"Concrete", "Metal" , "Gravel", "Wood"};
	
	//*************************
	//*********************VARIABLES FOR PLAYING FOOTSTEP SOUNDS
	[Header("General Footsteps Types")]
	[SerializeField] private Footstep [] _footstepTypes;
	
	[Header("General Footsteps Settings")]
	[SerializeField] private LayerMask _footstepLayering;
	[SerializeField,Range(0,5)] private float _walkingStepLength;
	[SerializeField,Range(0,5)] private float _runningStepLength;
	[SerializeField,Range(0,5)] private float _crouchingStepLenght;
	
	
	
	//surface index finder
	[SerializeField] private bool _getSurfaceType;
	
	private bool _canPlayTrack = true;
	//*************************
	
	
	/// This method is called to play our sound files is relative to our movement speeds.
	public void footStepsProcessing()
	{
		//set the step length based on the move state
		if (_localFPSControl._moveState == MoveStates.Walking)
			StartCoroutine (playFootStepsSound (_walkingStepLength, MoveStates.Walking));
		else if (_localFPSControl._moveState == MoveStates.Running) 
			StartCoroutine (playFootStepsSound (_runningStepLength, MoveStates.Running));
		else if (_localFPSControl._moveState == MoveStates.Crouched) 
			StartCoroutine (playFootStepsSound (_crouchingStepLenght, MoveStates.Crouched));
	}
	
	/// This method determines the timing of the footsteps sound effect.
	private IEnumerator playFootStepsSound(float _stepLength , MoveStates _localState)
	{
		// While a step's wait is running, new calls exit at once, so footStepsProcessing can be
		// called every frame and the step length alone sets the interval. For example, 0.5 allows
		// at most two steps per second.
		if (_canPlayTrack) 
		{
			int _localSurfaceIndex = 0;
			if (_getSurfaceType)
			{
				_localSurfaceIndex = getSurfaceTypeIndex();
			}
			
			// Move states other than walking, running and crouched never reach this point, so no
			// footstep plays for them.
			float _localVolume = volumeLevelToUse(_localSurfaceIndex , _localState);
			AudioClip _localAudioClip = audioClipToPlay (_localSurfaceIndex);
			_localAudioManager.playFootStepSound (_localAudioClip, _localVolume);
			_canPlayTrack = false;
			yield return new WaitForSeconds (_stepLength);
			_canPlayTrack = true;
		}
	}
	
	/// This method determines which surface is currently below the player.
	private int getSurfaceTypeIndex()
	{
		RaycastHit _localHit;
		//cast a ray downwards and check if its hitting any of the surface types
		if (Physics.Raycast (transform.position, Vector3.down,out _localHit,10,_footstepLayering))
		{
			//update the surface type index
			int _surfaceIndex = _surfaces.IndexOf(_localHit.collider.tag);
			if (_surfaceIndex >= 0)
				return _surfaceIndex;
		}
		
		//else use the generic surface type for the footsteps
		return 0;
	}
	
	/// This method returns the volume to be played based on the surface the player is currently on.
	private float volumeLevelToUse(int _surfaceIndex , MoveStates _localMovementStates)
	{
		//get our surface info
		Footstep _localFootstep = _footstepTypes [_surfaceIndex];
		float _localVolume = 0;
		if (_localMovementStates == MoveStates.Walking) {
			_localVolume = _localFootstep._walkingVolume; 
		} else if (_localMovementStates == MoveStates.Running){
			_localVolume = _localFootstep._runningVolume;
		} else if (_localMovementStates == MoveStates.Crouched){
			_localVolume = _localFootstep._crouchingVolume;
		}
		return _localVolume;
	}
	
	/// Returns the audio clip to play from our Footstep array for a particular index.
	private AudioClip audioClipToPlay(int _surfaceIndex)
	{
		//get our surface info
		Footstep _localFootstep = _footstepTypes[_surfaceIndex];
		// The int overload of Random.Range excludes the max, so every clip can be chosen. Each
		// surface's clip array must hold at least one clip.
		return _localFootstep._localAudioClipsArray [Random.Range (0, _localFootstep._localAudioClipsArray.Length)];
	}
	
	
	
}
