/*
 * Owns a fixed pool of Bullets built at Start, and each fire request goes to the first free one.
 * FireBullet scans the array in order; if every bullet is in flight, the request does nothing.
 * Bullets return themselves to the pool by setting _isAvailable in OnDisable. FireBullet needs
 * Start to have built the array first.
 */
using UnityEngine;

public class GeneralPoolManager : MonoBehaviour 
{
	[HeaderAttribute("Bullet Pools")]
	[SerializeField]
	private GameObject _bulletsPrefab;
	[SerializeField]
	private Transform _bulletContainer;
	[SerializeField]
	private int _bulletInstanceCount;
	private Bullets[] _bulletInstances;
	public static GeneralPoolManager _instance;

	void Start()
	{
		setReferences();
		loadPools();
	}
	private void setReferences()
	{
		_instance=this;
	}
	private void loadPools()
	{
		InstantiateBullets();
	}
	public void FireBullet(Vector3 _instancePostion,Vector3 _targetPosition,Vector3 _offset,string _targetTag)
	{
		for(int _counter=0;_counter<_bulletInstances.Length;_counter++)
		{
			if(_bulletInstances[_counter]._isAvailable)
			{
				// Activating the bullet runs its OnEnable, which aims it at the jittered target.
				_bulletInstances[_counter].BulletInstantiate(_instancePostion,_targetPosition,_offset,_targetTag);
				_bulletInstances[_counter]._isAvailable=false;
				break;
			}
		}
	}

	private void FireDebrisParticle()
	{

	}

	private void InstantiateBullets()
	{
		 _bulletInstances=new Bullets[_bulletInstanceCount];
		for(int _counter=0;_counter<_bulletInstanceCount;_counter++)
		{
			GameObject _localBulletInstance=GameObject.Instantiate(_bulletsPrefab,Vector3.zero,Quaternion.identity);
			// Parents each copy under the container only to keep the hierarchy tidy; bullets
			// detach nothing and move in world space.
			_localBulletInstance.transform.parent=_bulletContainer;
			 _bulletInstances[_counter]=_localBulletInstance.GetComponent<Bullets>();
		}
	}
}
