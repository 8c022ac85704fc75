/*
 * A pooled projectile that flies toward a randomly jittered point and damages the local player
 * when it crosses something with the target tag. BulletInstantiate sets the tag, position and
 * target and then activates the object, so OnEnable can aim it. FixedUpdate moves the bullet and
 * linecasts from its previous position, so fast steps still register colliders. After
 * _lifeInterval the bullet disables itself, and OnDisable marks it available again for the pool.
 */
using UnityEngine;

public class Bullets : MonoBehaviour 
{
	[HideInInspector]
	public Vector3 _targetPositon=Vector3.zero;
	public string _targetTag=string.Empty;
	[HideInInspector]
	public bool _isAvailable=true;
	[HeaderAttribute("Bullet Preferences")]
	[SerializeField]
	private LayerMask _bulletLayerMask;
	[SerializeField]
	private float _lifeInterval;
	[SerializeField]
	private float _velocity;
	private Vector3 _lastPosition;

	void OnEnable()
	{
		_isAvailable=false;
		// The orientation comes from the _targetPositon field and the current position; the
		// argument is not used by LookRotation.
		transform.rotation=LookRotation(_targetPositon);
		_lastPosition=transform.position;
		Invoke("DisableObject",_lifeInterval);
	}

	void FixedUpdate()
	{
		transform.position+=transform.forward * _velocity * Time.deltaTime;
		RaycastHit _hitInfo;
		// The linecast covers the whole segment travelled this step, so a hit between physics
		// frames is still found.
		if(Physics.Linecast(_lastPosition,transform.position,out _hitInfo,_bulletLayerMask) && _hitInfo.collider.tag == _targetTag)
		{
			PlayerHealth._loclaPlayerHealth.DecreaseHealth();
		}
		_lastPosition=transform.position;
	}

	void OnCollisionEnter(Collision _other)
	{
		if(_other.gameObject.tag == _targetTag)
		{
			print("Collided With the Target "+_other.gameObject.name);
		}
	}

	void OnDisable()
	{
		// Cancels a pending DisableObject so that an early disable leaves no stale timer on the
		// reused bullet.
		CancelInvoke();
		_isAvailable=true;
		transform.position=Vector3.zero;
		transform.rotation=Quaternion.identity;
	}

	public void BulletInstantiate(Vector3 _instancePostion,Vector3 _targetPosition,Vector3 _targetOffset,string _targetTag)
	{
		this._targetTag=_targetTag;
		transform.position=_instancePostion;
		_targetPositon=getTargetOffset(_targetPosition,_targetOffset);
		gameObject.SetActive(true);
	}

	private Vector3 getTargetOffset(Vector3 _localTargetPosition,Vector3 _targetOffset)
	{
		Vector3 _minPosition=_localTargetPosition - _targetOffset;
		Vector3 _maxPosition=_localTargetPosition + _targetOffset;
		// Example: a target of (10,0,0) with an offset of (1,2,0) gives x in 9..11, y in -2..2 and
		// z fixed at 0.
		return new Vector3(Random.Range(_minPosition.x,_maxPosition.x),Random.Range(_minPosition.y,_maxPosition.y),Random.Range(_minPosition.z,_maxPosition.z));
	}

	private Quaternion LookRotation(Vector3 _targetRotation)
	{
		return Quaternion.LookRotation(_targetPositon - transform.position);
	}

	private void DisableObject()
	{
		gameObject.SetActive(false);
	}
}
