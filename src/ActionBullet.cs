/*
 * Runs a slow-motion action-camera shot in which this bullet flies from a shot position to a
 * target and then applies the hit. setTarget must run before the object is enabled, because
 * OnEnable aims the bullet at the stored target. On each Update, CheckCamera first turns on the
 * action camera and drops to slow speed, then, at 95% of the distance, calls KillEnemy once.
 * KillEnemy delivers the damage, plays the blood effect, slows time, hides the bullet and
 * schedules resumeGameplay. Movement uses unscaled time, so the bullet keeps a steady pace while
 * timeScale changes.
 */
using UnityEngine;

public class ActionBullet : MonoBehaviour 
{
	[HideInInspector]
	public bool _actionPlayed;
	[HeaderAttribute("General Refernces")]
	[SerializeField]
	private GameObject _camera;
	[SerializeField]
	private GameObject _mainCamera;
	[SerializeField]
	private FPSUI _cross;
	private Vector3 _enemyNormal=Vector3.zero;
	private Vector3 _targetPosition;
	private Vector3 _shotPosition;
	/// <summary>
	/// Straight-line distance from shot to target, set in setTarget; CheckCamera compares the
	/// distance travelled against 95% of this value.
	/// </summary>
	private float _totalDistance;
	//Temp Variables
	private float _currentBulletSpeed;
    [HeaderAttribute("Action Camera Settings")]
	[SerializeField]
	private float _cameraLookAtInterval;
	[SerializeField]
	private float _cameraFollowInterval;
	[SerializeField]
	private float _slowMotionDeathInterval;
	[SerializeField]
	private float _cameraActDistPercent;
	[SerializeField]
	private float _cameraFollowPercent;
	[SerializeField]
	private float _bulletMovementSpeed;
	[SerializeField]
	private float _bulletSlowMotionSpeed;
	//Temp Variables
	private Transform _targetObject;
	private ShotDemage _shotDemage;
	private SmoothLookAt _smoothLookAt;
	[HeaderAttribute("Audio SnapShots")]
	[SerializeField]
	private UnityEngine.Audio.AudioMixerSnapshot _actionCamSnapShot;
	[SerializeField]
	private AudioClip _actionClip;

	void OnEnable()
	{
		_cross.enabled=false;
		// Detaching lets the bullet move in world space, unaffected by whatever it was parented
		// to.
		transform.parent=null;
		_smoothLookAt=_camera.GetComponent<SmoothLookAt>();
		// Aims at the position given to setTarget, so that call has to come before activation.
		LookAtTarget();
	}

	void Update()
	{
		CheckCamera();
		// Unscaled delta keeps the flight speed the same when KillEnemy sets timeScale to 0.3.
		transform.position+=transform.forward*_currentBulletSpeed*Time.unscaledDeltaTime;
	}

	public void setTarget(Vector3 _targetPosition,Vector3 _shotPosition,ShotDemage _shotDemage,Transform _targetObject,Vector3 _enemyNormal)
	{
		this._targetPosition=_targetPosition;
		this._shotPosition=_shotPosition;
		this._shotDemage=_shotDemage;
		this._targetObject=_targetObject;
		this._enemyNormal=_enemyNormal;
		// Example: a shot from (0,0,0) to a target at (0,0,100) gives 100, so the kill fires after
		// about 95 units of travel.
		_totalDistance=Vector3.Distance(_targetPosition,_shotPosition);
		BulletNormalSpeed();
	}

    public void CheckCamera()
	{
           float _distanceCovered=Vector3.Distance(transform.position,_shotPosition);
		// Runs only while the action camera is still inactive, which in practice means the first
		// frame of the shot. Activating the camera here makes later frames fall through to the
		// distance check.
		if(!_camera.activeSelf && !_actionPlayed)
		{
			_smoothLookAt._currentAction=ActionCamera.LookAt;
			_smoothLookAt.resetCalculatedInterval();
			_smoothLookAt.TargetInterval=_cameraLookAtInterval;
			SlowMotionSpeed();
			_camera.SetActive(true);
		}
		else if(_distanceCovered >=_totalDistance * 0.95f && !_actionPlayed)
		{
			// Reached once the bullet has covered at least 95% of _totalDistance, so the hit lands
			// just before the bullet reaches the exact point.
			KillEnemy();
			_actionPlayed=true;
		}
	}

	private void LookAtTarget()
	{
	   transform.rotation=Quaternion.LookRotation(_targetPosition-transform.position);
	}

	public void BulletNormalSpeed()
	{
		_currentBulletSpeed=_bulletMovementSpeed;
	}

	/// <summary>
	/// Switches back to normal speed and puts the camera in Follow mode with its own interval.
	/// </summary>
	public void BulletFollow()
	{
		BulletNormalSpeed();
		_smoothLookAt._currentAction=ActionCamera.Follow;
		_smoothLookAt.resetCalculatedInterval();
		_smoothLookAt.TargetInterval=_cameraFollowInterval;
	}

	public void SlowMotionSpeed()
	{
		 _currentBulletSpeed=_bulletSlowMotionSpeed;
		 _actionCamSnapShot.TransitionTo(0.0f);
		// The kill-camera sound plays only while the Music preference is not 0.
		if(Gamemanager._audioManagerInstance.canPlayActionKillSound) {FPSAudioManager._fpsAudioManager.PlayerKillCameraSound(_actionClip,true,1);}
		
	}

	public void KillEnemy()
	{
		// Stops the bullet and unparents the camera so the camera stays active after this object
		// is disabled below.
		_currentBulletSpeed=0;
		_camera.transform.parent=null;
		FPSAudioManager._fpsAudioManager.stopKillCameraSound();
		Gamemanager._audioManagerInstance.LoadAudioSettings();
		// RequireReceiver makes Unity log an error if nothing up the target's hierarchy handles
		// MessageReceiver.
		_targetObject.SendMessageUpwards("MessageReceiver",_shotDemage,SendMessageOptions.RequireReceiver);
		FPSWeapon._sniperGun.playBloodEffect(_targetPosition,_enemyNormal);
		// Gameplay runs at 30% speed during the aftermath.
		Time.timeScale=0.3f;
		gameObject.SetActive(false);
		// Invoke delays follow scaled time, so at 0.3 the two seconds last about 6.7 real seconds
		// before time and cameras are restored.
		Invoke("resumeGameplay",2);
	}

	void resumeGameplay()
	{
		Time.timeScale=1f;
		_camera.gameObject.SetActive(false);
		_mainCamera.gameObject.SetActive(true);
	}
}
