using UnityEngine;

 /// <summary>
 /// Per-level set-up from the inspector, read by Gamemanager on load.
 /// </summary>
 [System.Serializable]
public class Level 
{
	public string _sceneName;
	public Transform _playerReferncePosition;
	//Could be a risky method for serializing -> however the current scene indices are constants thus can be used for time of day
	//And start location of the player
	public CURRENT_SCENE _currentScene;
	/// <summary>
	/// Indexes the ambience clips in AudioManager.
	/// </summary>
	public TIME_OF_DAY _currentTimeOfDay;
	//Container is reponsible for storing all the values of the TOD
	public float _hours;
	public float _longitude;
	public float _latitude;
	public float _utcTime;
}
