/*
 * At start, registers itself as the static instance, optionally applies per-layer culling to the
 * main and scope cameras, and deactivates the listed objects. ObjectsEnableStatus can later switch
 * that set of objects on or off.
 */
using UnityEngine;
//This script is responsible for reducing frame rate drop when
public class LevelOptimizer : MonoBehaviour 
{
	[HeaderAttribute("Camera References")]
	[SerializeField]
	private Camera _mainFPSCamera;
	[SerializeField]
	private Camera _scopeCamera;
	[HeaderAttribute("Camera Culler Settings")]
	[SerializeField]
	private bool _useCulling;
	[SerializeField]
	private float[] _cullingDistance;
	[SerializeField]
	private bool _userSphericalCulling=true;
	[HeaderAttribute("Object to Disable")]
	[SerializeField] 
	private GameObject[] _objectsToDisable;
	public static LevelOptimizer _localInstance;

	void Start () 
	{
		_localInstance=this;
		setCuller();
		ObjectsEnableStatus(false);
	}

	public void ObjectsEnableStatus(bool _status)
	{
		foreach(GameObject _objectToDisable in _objectsToDisable)
		{
			_objectToDisable.SetActive(_status);
		}
	}

	private void setCuller()
	{
		// When culling is off, both cameras keep their own settings, but the listed objects are
		// still disabled in Start.
		if(!_useCulling)
		return;

		setSphericalCulling();
		// Both cameras are given the same distances array.
		_mainFPSCamera.layerCullDistances=_cullingDistance;
		_scopeCamera.layerCullDistances=_cullingDistance;
	}

	private void setSphericalCulling()
	{
		_mainFPSCamera.layerCullSpherical =_userSphericalCulling;
		_scopeCamera.layerCullSpherical=_userSphericalCulling;
	}
}
