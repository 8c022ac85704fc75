/*
 * A hostage that, when shot, swaps to a ragdoll, plays a random death clip, knocks the ragdoll
 * with the shot's force, hides itself and reports a lost game. MessageReceiver is the entry point
 * that a shot reaches through SendMessageUpwards. The static _hostage points to the last started
 * instance.
 */
using UnityEngine;

public class Hostage : MonoBehaviour 
{
    [HeaderAttribute("General References")]
	[SerializeField]
	private GameObject _localRagdoll;
	[SerializeField]
	private Rigidbody _ragDollImpactPoint;
	[HeaderAttribute("Audio Sources")]
	private AudioSource _localAudioSource;
	[SerializeField]
	private AudioClip[] _localDeathClips;
	public static Hostage _hostage=null;

	void Start () 
	{
		setReferences();
		getReferences();
	}

	private void getReferences()
	{
		_localAudioSource=GetComponent<AudioSource>();
	}

	private void setReferences()
	{
	    _hostage=this;
	}

	private void OnDeath(Vector3 _forceDirection,float _impactForce)
	{
		// Unparenting first keeps the ragdoll active after this object is disabled below.
		_localRagdoll.transform.parent=null;
		_localRagdoll.SetActive(true);
		// PlayClipAtPoint creates its own temporary source, so the clip keeps playing after this
		// object is disabled.
		AudioSource.PlayClipAtPoint(_localDeathClips[Random.Range(0,_localDeathClips.Length)],transform.position);
		// An impulse applies the full force in a single step, like a bullet impact.
		_ragDollImpactPoint.AddForce(_forceDirection * _impactForce,ForceMode.Impulse);
		gameObject.SetActive(false);
		SendGameOverMessage();
	}

	public void MessageReceiver(ShotDemage _localShot)
	{
		OnDeath(_localShot._bulletForceDirection,_localShot._bulletImpactFoce); 
	}

	private void SendGameOverMessage()
	{
		Gamemanager._gameManagerInstance.OnGameDecision(GAME_STATE.LOSE);
		// Enemies are disabled after the lose dialog opens.
		EnemyAndPaths._enemyAndPaths.DisableCurrentLevelEnemies();
	}
	
}
