/*
 * Sends game sounds to six AudioSources set in the Inspector, one per role, and exposes a static
 * instance assigned in Start so other scripts can reach it. Methods that set a clip and call Play
 * replace whatever that source was playing, while PlayOneShot calls layer clips over each other.
 * StopAll silences every source.
 */
using UnityEngine;

public class FPSAudioManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Until this Start runs, _fpsAudioManager stays null, so scripts calling it from their own
		// Awake or Start may find it unset.
		_fpsAudioManager = this;
	}
	public static FPSAudioManager _fpsAudioManager = null;

	[Header("Audio Source References")]

	[SerializeField]
	private AudioSource _footStepsAudioSource;

	[SerializeField]
	private AudioSource _breathAudioSource;

	[SerializeField]
	private AudioSource _weaponNearSource;

	[SerializeField]
	private AudioSource _weaponFarSource;

	[SerializeField]
	private AudioSource _loopingAudioSource;

	[SerializeField]
	private AudioSource _actionCameraSource;

	/// <summary>
	/// PlayOneShot with its own volume lets steps overlap, each at the volume it was played with.
	/// </summary>
	public void playFootStepSound(AudioClip _localClip, float _volume)
	{
		_footStepsAudioSource.PlayOneShot (_localClip, _volume);
	}
	/// <summary>
	/// playGenericSound and PlayReloadSound share _weaponNearSource, so each cuts off the other,
	/// and StopReload stops either one.
	/// </summary>
	public void playGenericSound(AudioClip _localClip, float _volume)
	{
		_weaponNearSource.clip = _localClip;
		_weaponNearSource.volume = _volume;
		_weaponNearSource.Play();
	}
	public void PlayReloadSound(AudioClip _localClip, float _volume)
	{
		_weaponNearSource.clip = _localClip;
		_weaponNearSource.volume = _volume;
		_weaponNearSource.Play();
		
	}
	public void StopReload()
	{
		_weaponNearSource.Stop ();
	}
	/// <summary>
	/// Shots go through PlayOneShot on the far source, so rapid fire overlaps and StopReload leaves
	/// shots playing.
	/// </summary>
	public void PlayShot(AudioClip _localAudioClip, float _localVolume)
	{
		_weaponFarSource.PlayOneShot (_localAudioClip, _localVolume);
	}

	public void PlayLoopingClip(AudioClip _localAudioClip, float _localVolume)
	{
		_loopingAudioSource.clip = _localAudioClip;
		_loopingAudioSource.volume = _localVolume;

		_loopingAudioSource.Play ();
	}
	public void StopLoopingSound()
	{
		_loopingAudioSource.Stop ();
	}
	public void StopAll()
	{
		_footStepsAudioSource.Stop ();
		_breathAudioSource.Stop ();
		_weaponNearSource.Stop ();
		_weaponFarSource.Stop ();
		_loopingAudioSource.Stop ();
		_actionCameraSource.Stop ();
	}
	public void PlayerKillCameraSound(AudioClip _clip, bool _isLoop, float _volume)
	{
		_actionCameraSource.clip = _clip;
		_actionCameraSource.volume = _volume;
		// Only this source gets its loop flag set per call, while PlayLoopingClip relies on the
		// loop setting already on its source.
		_actionCameraSource.loop = _isLoop;

		_actionCameraSource.Play ();
	}
	public void stopKillCameraSound()
	{
		_actionCameraSource.Stop ();
	}
}
