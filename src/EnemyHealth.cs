/*
 * Tracks an enemy's health from ShotDemage messages and triggers death. Each message subtracts
 * damage. A head hit, or health at or below zero, triggers death only once: the ragdoll is
 * detached and enabled, the hit part is pushed, a death clip plays and the Enemy is told to
 * process death. Any other hit plays a random hit clip. Health is refilled on enable and by
 * resetHealth.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
	[Header ("General References")]
	[SerializeField]
	private Enemy _localEnemyReference;
	[SerializeField]
	private EnemyRagDollManager _ragDoll;
	[SerializeField]
	private Rigidbody[] _bodyParts;
	private float _currentHealth;
	private bool _death = false;

	[Header ("Audio Effects")]
	[SerializeField]
	private AudioSource _healthSource;
	[SerializeField]
	private AudioClip[] _bulletHitClips;
	[SerializeField]
	private AudioClip[] _enemyDeathClips;

	[Header ("Enemy Health")]
	public float _maxHealth = 100;

	//Initialization..............
	void OnEnable ()
	{
		_currentHealth = _maxHealth;	
	}

	//Receiving Messages .....................
	public void MessageReceiver (ShotDemage _demage)
	{
		// ApplyDemage runs before the _death check, so a hit after death still lowers health. Only
		// the first fatal hit starts the ragdoll.
		if (ApplyDemage (_demage._bulletDemage, _demage._shotHitPart) && !_death) {
			_death = true;
			ActivateRagdoll (_demage._shotHitPart, _demage._bulletForceDirection, _demage._bulletImpactFoce);
		}
	}

	//Health Processing .......................
	bool ApplyDemage (float _demageAmmount, RAG_DOLL_BODY_PARTS _bodypart)
	{
		_currentHealth -= _demageAmmount;

		// A head hit kills at any health. For example, 100 health with 5 damage to HEAD returns
		// true and sets health to 0.
		if (_currentHealth <= 0 || _bodypart == RAG_DOLL_BODY_PARTS.HEAD) {
			_currentHealth = 0;
			return true;
		} else {
			// The integer Random.Range excludes its upper bound, so the index falls in
			// 0..Length-1.
			_healthSource.PlayOneShot (_bulletHitClips [Random.Range (0, _bulletHitClips.Length)]);
			return false;
		}
	}

	//Death Sequence
	void ActivateRagdoll (RAG_DOLL_BODY_PARTS _body, Vector3 _forceDirection, float _impactForce)
	{
		_ragDoll.transform.parent = (null);
		_ragDoll.gameObject.SetActive (true);
		// The enum value is used as an array index, so _bodyParts must be ordered to match
		// RAG_DOLL_BODY_PARTS.
		_bodyParts [(int)_body].AddForce (_forceDirection * _impactForce, ForceMode.Impulse);
		_healthSource.PlayOneShot (_enemyDeathClips [Random.Range (0, _enemyDeathClips.Length)]);
		_localEnemyReference.ProcessDeath ();
	}
	/// <summary>
	/// Clears the death flag as well as refilling health, so the next fatal hit can trigger the
	/// ragdoll again.
	/// </summary>
	public void resetHealth(){
		_currentHealth = _maxHealth;
		_death = false;
	}
}
