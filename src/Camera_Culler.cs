/*
 * At start, gives the Camera on this object its per-layer culling distances and the chosen
 * spherical-culling setting.
 */
using UnityEngine;

public class Camera_Culler : MonoBehaviour 
{
	[HeaderAttribute("Layer Culling Distance Settings")]
	[SerializeField]
	private float[] _cullingDistance;
	[SerializeField]
	private bool _userSphericalCulling=true;
	private Camera _localCamera;

	void Start () 
	{
		_localCamera=GetComponent<Camera>();
		_localCamera.layerCullSpherical =_userSphericalCulling;
		_localCamera.layerCullDistances=_cullingDistance;
	}
}
