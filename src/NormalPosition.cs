/*
 * On enable, resets the object's local position and rotation to the stored values.
 */
using UnityEngine;

public class NormalPosition : MonoBehaviour {
	
	//Varialbles
	[SerializeField] private Vector3 _normalPosition;
	[SerializeField] private Vector3 _normalRotation;
	
	void OnEnable()
	{
		transform.localPosition = _normalPosition;
		transform.localEulerAngles = _normalRotation;
	}
}
