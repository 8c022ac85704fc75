/*
 * Serializable data set in the Inspector for procedural animation: a per-axis minimum and maximum
 * intensity, a speed factor and the transform to animate.
 */
using UnityEngine;

[System.Serializable]
public class FPSAnimation {

	[Header("Procedural Animation Settings")]

	[Header("Min Intentensity Range for animations")]
	[SerializeField]
	private Vector3 _minIntensityRange;
	
	[Header("Max Intentensity Range for animations")]
	[SerializeField]
	private Vector3 _maxIntensityRange;
	
	[Header("Speed Factor")]
	[SerializeField]
	private float _speedFactor;
	
	[Header("Target Transform")]
	[SerializeField]
	private Transform _targetTransform;
	
}
