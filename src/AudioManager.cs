/*
 * Applies the saved Music and Sound preferences as mixer snapshots, and plays scene music,
 * ambience and UI clips. LoadAudioSettings selects one entry of _snapShotsMain by an Audio_States
 * value; Start calls it, and PlayGameMusic calls it again before starting its clips. Every clip
 * array is indexed by an enum cast, so inspector order must match enum order.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	[HeaderAttribute("General Settings")]
	[HeaderAttribute("Audio Mixer References")]
	[SerializeField]
	private UnityEngine.Audio.AudioMixerSnapshot[] _snapShots;
    [SerializeField]
	private UnityEngine.Audio.AudioMixerSnapshot[] _snapShotsMain;
	[HeaderAttribute("General Audio Source Reference")]
	[SerializeField]
	private AudioSource _gameplayAudioSource;
	[SerializeField]
	private AudioSource _ambienceAudioSource;
	[SerializeField]
	private AudioSource _userInterfaceAudioSource;
	[HeaderAttribute("Ambience & Gameplay Clips References")]
	[SerializeField]
	private AudioClip[] _ambienceClips;
	[SerializeField]
	private AudioClip[] _gameplayClips;
	[SerializeField]
	private AudioClip[] _userInterfaceClips;

	/// <summary>
	/// The default of 1 means true when the preference was never saved; only an explicit 0 disables
	/// the sound.
	/// </summary>
	public bool canPlayActionKillSound
	{ get { return PlayerPrefs.GetInt("Music",1)==0?false:true; } }

	void Start () 
	{
		LoadAudioSettings();
	}

	public void PlayUIShot(MainMenuManager.ButtonClick _buttonClick)
	{
		// The ButtonClick value is used directly as the index into _userInterfaceClips.
		_userInterfaceAudioSource.PlayOneShot(_userInterfaceClips[(int)_buttonClick]);
	}

	public void PlayGameMusic(TIME_OF_DAY _currentTime,CURRENT_SCENE _currentScene)
	{
		LoadAudioSettings(); 
		_gameplayAudioSource.clip=_gameplayClips[(int)_currentScene];
		_ambienceAudioSource.clip=_ambienceClips[(int)_currentTime];
		_gameplayAudioSource.Play();
		_ambienceAudioSource.Play();
	}

	public void LoadAudioSettings()
	{
		// Precedence is both muted → Mute, then music only → Music_Mute, then sound only →
		// Sound_Mute, otherwise Normal. Example: Music=0 and Sound=1 gives Music_Mute.
		if(PlayerPrefs.GetInt("Music",1)==0 && PlayerPrefs.GetInt("Sound",1) == 0)
		{
			_snapShotsMain[(int)MainMenuManager.Audio_States.Mute].TransitionTo(0.0f);
			return;
		}
		if(PlayerPrefs.GetInt("Music",1)==0)
		{
			_snapShotsMain[(int)MainMenuManager.Audio_States.Music_Mute].TransitionTo(0.0f);
			return;
		}
		if(PlayerPrefs.GetInt("Sound",1) == 0)
		{
			_snapShotsMain[(int)MainMenuManager.Audio_States.Sound_Mute].TransitionTo(0.0f);
			return;
		}
		_snapShotsMain[(int)MainMenuManager.Audio_States.Normal].TransitionTo(0.0f);
	}
}
