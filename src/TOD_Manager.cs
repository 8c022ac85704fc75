using UnityEngine;

/// <summary>
/// Hands a level's time of day and place on the globe to the sky.
/// </summary>
public class TOD_Manager : MonoBehaviour
{
	[HeaderAttribute("Sky Reference")]
	[SerializeField]
	private TOD_Sky _sky;

	public void setTOD(float _hours, float _longitude, float _latitude, float _utcTime)
	{
		_sky.Hour = _hours;
		_sky.Longitude = _longitude;
		_sky.Latitude = _latitude;
		_sky.UTC = _utcTime;
	}
}
