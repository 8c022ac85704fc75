/*
 * Serializable pair of rotation limits, editable in the Inspector, both defaulting to zero.
 */
using UnityEngine;

[System.Serializable]
public class PlayerRotationClamper {

	public float _minValue = 0.0f;
	public float _maxValue = 0.0f;

}
