/*
 * Short-lived muzzle-flash light. Each time it is enabled it picks a random intensity and
 * schedules its own deactivation after _lifeInterval seconds.
 */
using UnityEngine;

public class GunFlash : MonoBehaviour {
	//Variables..........
	[SerializeField] private Light _localLightComponent;
	void OnEnable()
	{
		Invoke("disableGameObject",_lifeInterval);
		_localLightComponent.intensity = getRandomIntensity();
		
	}
	void disableGameObject()
	{
		gameObject.SetActive(false);
	}
	
	float getRandomIntensity(){
		// The float Random.Range includes both ends, here 6 to 8 by default.
		return Random.Range(_minIntensity,_maxIntensity);
	}
	
	[HideInInspector] public float _lifeInterval;
	[HideInInspector] public float _maxIntensity=8f;
	[HideInInspector] public float _minIntensity=6f;
}
