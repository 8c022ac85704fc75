/*
 * Sets up a gameplay level on Awake and runs pause, resume, restart, next-level, main-menu and
 * win/lose flow. The Awake steps depend on their order: statics are cleared, then found by tag,
 * then the saved level picks a Level and places the player, and only then do the settings use the
 * audio and time-of-day managers. OpenDialog shows a dialog by GAME_DIALOGS index, hides the main
 * camera and crosshair, and enables the distortion; CloseDialog undoes this. The win/lose decision
 * happens at most once per instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Gamemanager : MonoBehaviour 
{
	[HeaderAttribute("Other References")]
	[SerializeField]
	private GameObject _mainCamera;
	[SerializeField]
	private FPSUI _crossHair;
	[SerializeField]
	private CameraFilterPack_TV_Distorted _cameraDistortion;
	[SerializeField]
	private GameObject _nextButton;
	/// <summary>
	/// Zero-based index into _gameplayLevels, derived from the one-based saved level.
	/// </summary>
	public static int _currentLevel=-1;
	public static Gamemanager _gameManagerInstance;
	public static AudioManager _audioManagerInstance;
	public static TOD_Manager _timeOfDayManagerInstance;
	[HideInInspector]
	public Level _currentLoadedLevel;

	[HeaderAttribute("Level Settings")]
	[SerializeField]
	private Level[] _gameplayLevels;

	[HeaderAttribute("Userinterface and Dialogs References")]
	[SerializeField]
	private GameObject _dialogsContainer;
	[SerializeField]
	private GameObject[] _dialogs;
	[SerializeField]
	private GameObject _loadingDialog;
	public UISlider _touchSenstivitySlider;
	public UILabel _totalCoins;
	private GAME_DIALOGS _currentOpenedDialog;
	/// <summary>
	/// Set after the first OnGameDecision so that later win or lose calls are ignored.
	/// </summary>
	private bool _gameDecision=false;
	private bool _senstivityDialogDisplay=false;
	
	void Awake () 
	{
		// Resets timeScale, since pause and win/lose leave it at 0 when a new scene loads.
		Application.targetFrameRate=60;
		Time.timeScale=1;
		defaultsInitializers();
		setReferences();
		loadLevelAndSettings();
		setLevelSettings();
	}

	private void defaultsInitializers()
	{
		 _gameManagerInstance=null;
		 _audioManagerInstance=null;
		 _timeOfDayManagerInstance=null;
	}

	private void setReferences()
	{
		 _gameManagerInstance=this;
		 // If no object carries the tag, the lookup returns null and GetComponent throws, stopping
		 // the rest of Awake.
		 _audioManagerInstance=GameObject.FindGameObjectWithTag("Audio Manager").GetComponent<AudioManager>();
		 _timeOfDayManagerInstance=GameObject.FindGameObjectWithTag("TOD Manager").GetComponent<TOD_Manager>();
	}

	private void loadLevelAndSettings()
	{
		 // Example: a saved "Current Level" of 3 selects _gameplayLevels[2]; the default of 1
		 // selects index 0.
		 _currentLevel=PlayerPrefs.GetInt("Current Level",1) - 1;
		_currentLoadedLevel=_gameplayLevels[_currentLevel];
		SetPlayer();
	}
	private void SetPlayer()
	{
		GameObject.FindGameObjectWithTag("WeaponManager").GetComponent<FPSWeaponManager>().EnableWeapon();
		Transform _player=GameObject.FindGameObjectWithTag("Player").transform;
		_player.position=_currentLoadedLevel._playerReferncePosition.position;
		_player.rotation=_currentLoadedLevel._playerReferncePosition.rotation;
	}

	private void setLevelSettings()
	{
		 // Sensitivity defaults to 0.15 when it was never saved.
		 _touchSenstivitySlider.value=PlayerPrefs.GetFloat("Gameplay Senstivity",0.15f);
		 _audioManagerInstance.PlayGameMusic(_currentLoadedLevel._currentTimeOfDay,_currentLoadedLevel._currentScene);
		 _timeOfDayManagerInstance.setTOD(_currentLoadedLevel._hours,_currentLoadedLevel._longitude,_currentLoadedLevel._latitude,_currentLoadedLevel._utcTime);
	}

	public void OnPause()
	{
		AdsManager.Instance.showUnityAd();
		// Freezing time also stops scaled movement behind the pause dialog.
		Time.timeScale=0;
		OpenDialog(GAME_DIALOGS.GAME_PAUSE);
	}

		
	public void OnRestart()
	{
		_loadingDialog.SetActive(true);
		// The level is reloaded by name, which runs Awake again with the same saved level.
		StartCoroutine("LoadLevelAsync","Gameplay");
	}

	public void OnResume()
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Inner_Button_Click);
		_cameraDistortion.enabled=false;
		Time.timeScale=1;
		CloseDialog();
	}

	public void OnMainMenu()
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Inner_Button_Click);
		_loadingDialog.SetActive(true);
		StartCoroutine("LoadLevelAsync","MainMenu");
	}

	public void OnNext()
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Inner_Button_Click);
		_loadingDialog.SetActive(true);
		// The saved level is raised before reloading, so the new scene's Awake picks the next
		// entry.
		PlayerPrefs.SetInt("Current Level",PlayerPrefs.GetInt("Current Level",1)+1);
		StartCoroutine("LoadLevelAsync","Gameplay");
	}

	public void OnShowSenstivityDialog(TweenAlpha _tweenReference)
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Main_Button_Click);
		// Each call toggles the sensitivity panel: the first shows it with its tween restarted,
		// the next hides it.
		if(!_senstivityDialogDisplay)
		{
			_tweenReference.ResetToBeginning();
			_tweenReference.gameObject.SetActive(true);
			_tweenReference.PlayForward();
			_senstivityDialogDisplay=true;
		}else
		{
			_tweenReference.gameObject.SetActive(false);
			_senstivityDialogDisplay=false;
		}
	}
	
	private void OpenDialog(GAME_DIALOGS _dialog)
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Window_Open);
		_currentOpenedDialog=_dialog;
		_dialogsContainer.gameObject.SetActive(true);
		// The dialogs array must follow GAME_DIALOGS order.
		_dialogs[(int)_dialog].gameObject.SetActive(true);
		_crossHair.enabled=false;
		_cameraDistortion.enabled=true;
		_mainCamera.gameObject.SetActive(false);
	}
	
	private void CloseDialog()
	{
		_audioManagerInstance.PlayUIShot(MainMenuManager.ButtonClick.Window_Close);
		_mainCamera.gameObject.SetActive(true);
		_cameraDistortion.enabled=false;
		_crossHair.enabled=true;
		_dialogsContainer.gameObject.SetActive(false);
		// Closes whichever dialog OpenDialog last recorded.
		_dialogs[(int)_currentOpenedDialog].gameObject.SetActive(false);
	}

	IEnumerator LoadLevelAsync(string _levelName)
	{
		// Starts the load without waiting on it; the scene switches when loading completes.
		SceneManager.LoadSceneAsync(_levelName);
		yield return null;
	}

	public void OnGameDecision(GAME_STATE _state)
	{
		if(_gameDecision) return;
		Time.timeScale=0;
		if(_state==GAME_STATE.WIN)
		{
			// Unlocks the next level unless a later one is already unlocked, going back to 1 after level 10.
			PlayerPrefs.SetInt("Unlocked Level",PlayerPrefs.GetInt("Current Level",1) < 10 ? Mathf.Max(PlayerPrefs.GetInt("Unlocked Level",1),PlayerPrefs.GetInt("Current Level",1) +1) : 1);
			// Example: after winning level 10, 11 is above 10, so the Next button is hidden.
			if(PlayerPrefs.GetInt("Current Level",1)+1 > 10)
			_nextButton.SetActive(false);
			// A win pays 500 coins, and the label then shows the new total.
			IOStream.addCoins(500);
			_totalCoins.text=IOStream.getAvailableGoldCoins().ToString();
			OpenDialog(GAME_DIALOGS.GAME_WIN);
		}else
		{	
			OpenDialog(GAME_DIALOGS.GAME_LOSE);
		}
		_gameDecision=true;
		AdsManager.Instance.showUnityAd();
	}
}
