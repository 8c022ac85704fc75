/*
 * Drives the main menu scene: the quit and settings dialogs, the audio mute state, the level
 * selection map and the in-app store. Start publishes the single instance in a static field, and
 * store items reach the menu's buttons, effects and arrows through it. Lasting state is kept in
 * PlayerPrefs keys such as Music, Sound, Unlocked Level, Store Demo and GiveReward. Store browsing
 * keeps the current item, its array and its index in shared fields. InitializeInventory hides the
 * previous item before the new item's setupItem redraws the panel.
 */
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;
using System;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Null until Start runs; StoreItems and other scripts read the menu through this field.
    /// </summary>
    public static MainMenuManager _mainMenuInstance = null;

    /// <summary>
    /// These values index _audioMixerSnapShots, so the snapshot array must be ordered Normal,
    /// Music_Mute, Sound_Mute, Mute.
    /// </summary>
    public enum Audio_States
    {
        Normal = 0,
        Music_Mute,
        Sound_Mute,
        Mute
    }

    /// <summary>
    /// PlayAudioShot uses these values to index _buttonClickSounds, so the clip array must follow
    /// this order; SWIPE is 7, which needs at least eight clips.
    /// </summary>
    public enum ButtonClick
    {
        Main_Button_Click = 0,
        Inner_Button_Click,
        Start_Game,
        Window_Open,
        Window_Close,
        Coin_Purchase,
        Dollar_Purchase,
        SWIPE
    }

    [Header("General References")]
    [SerializeField]
    private Camera _dragableCamera;

    [SerializeField]
    private Camera _nguiCamera;

    #region Main Animations
    [SerializeField]
    private TweenAlpha _mainBG;
    #endregion

    [SerializeField]
    private GameObject _inappStore;

    [SerializeField]
    private GameObject _loading;

    [SerializeField]
    private GameObject _removeAddsButton;

    [SerializeField]
    private GameObject _quitDialog;

    [SerializeField]
    private GameObject _settingDialog;

    [Header("Social Links")]
    [SerializeField]
    private string _rateLink;

    [SerializeField]
    private string _fbLink;

    [SerializeField]
    private string _shareLink;

    [SerializeField]
    private string _moreLink;
    /// <summary>
    /// True while the quit dialog is open, which stops Escape from opening it again until OnQuitNo
    /// clears the flag.
    /// </summary>
    bool _dialogDisplayed = false;
    public GameObject WatchVideoPopup;
    public GameObject idlePopup;
    public GameObject price_Obj;

    [Header("Inapp Store")]
    public GameObject _buyButton;
    public GameObject _selectedButton;
    public GameObject _purchasedButton;
    public GameObject _equipButton;

    /// <summary>
    /// These objects drive the first-visit store walkthrough, which runs while the Store Demo pref
    /// is 0.
    /// </summary>
    public GameObject _nextButtonNavigation;
    public GameObject _nextButtonLevelSelection;
    public GameObject _wall;

    public ParticleSystem _bulletEffect;
    public ParticleSystem _medicEffect;
    public ParticleSystem _coinEffect;

    [SerializeField]
    private GameObject _inAppStore;
    public GameStore _inAppStoreReferences;

    /// <summary>
    /// Indexed by StoreContentType. Each entry's first child is its highlight, and
    /// NavigationManager switches on the entry's GameObject name.
    /// </summary>
    public GameObject[] _navigationIndexes;

    /// <summary>
    /// Item lists for each category; when a tab opens, the item at INITIAL_ITEM_INDEX is shown, and
    /// the arrows walk _itemIndex through the active list.
    /// </summary>
    [SerializeField]
    private LocalItem[] _weapons;

    [SerializeField]
    private LocalItem[] _armor;

    [SerializeField]
    private LocalItem[] _healthPack;

    [SerializeField]
    private LocalItem[] _bullets;

    [SerializeField]
    private RemoteItem[] _remoteItems;

    [Header("Level Selection")]
    [SerializeField]
    private GameObject _tapNotification;

    [SerializeField]
    private LevelDetails[] _gameLevels;

    [SerializeField]
    private UILabel _missionObjectiveLabel;

    [SerializeField]
    private TweenAlpha _missionObjectiveDialog;

    [SerializeField]
    private Sprite _unclearedLevel;

    [SerializeField]
    private Sprite _clearedLevel;

    [SerializeField]
    private GameObject _levelSelectionBackButton;

    /// <summary>
    /// Entry i is the map marker for level i+1, because LoadLevels subtracts one from the 1-based
    /// Unlocked Level pref.
    /// </summary>
    [SerializeField]
    private GameObject[] _levelObjects;

    [Header("Audio Effects")]
    [SerializeField]
    private UISprite _musicSpriteComponent;

    [SerializeField]
    private UISprite _soundSpriteComponent;

    [SerializeField]
    private AudioMixerSnapshot[] _audioMixerSnapShots;

    [SerializeField]
    private AudioSource _buttonAudioSource;

    [SerializeField]
    private AudioClip[] _buttonClickSounds;

    const int TOTAL_LEVEL_NUM = 10;
    /// <summary>
    /// The first item of every category; it is also the weapon unlocked and selected on first
    /// launch.
    /// </summary>
    const int INITIAL_ITEM_INDEX = 0;

    #region Store Sprites
    public const string COINS_SPRITE = "Coin Bar";
    public const string DOLLARS_SPRITE ="Price Icon";
    #endregion

    #region Main Setup
    void Start()
    {
        // Fetched here because OnPlay, Buy, OnOpenStore and OnNavigationNext all call into it.
        _animationController = GetComponent<DynamicAnimationController>();
        // Shows the tap hint while the Tapped pref is 0 or missing.
        _tapNotification.gameObject.SetActive((PlayerPrefs.GetInt("Tapped", 0) == 0) ? true : false);

        defaultItemsUnlock();

        _mainMenuInstance = this;
        // timeScale is global in Unity and outlives scene loads, so it is reset to normal speed
        // here.
        Time.timeScale = 1.0f;
        LoadSettings();
    }

    void Update()
    {
        // Escape opens the quit dialog only from the bare main menu: no dialog is already shown,
        // the main background is active, and the settings, store and video popup are all closed.
        if ((Input.GetKeyDown(KeyCode.Escape)) && (_dialogDisplayed == false) && (_mainBG.gameObject.activeSelf == true) && (_settingDialog.gameObject.activeSelf == false) && (_inAppStore.gameObject.activeSelf == false)  && (WatchVideoPopup.activeSelf == false ))
        {
            _dialogDisplayed = true;
            PlayAudioShot(ButtonClick.Window_Open);
            _quitDialog.SetActive(true);
            idlePopup.SetActive(false);
        }


        // A click on the level map casts a ray from the draggable camera. A hit on an object
        // tagged Level opens that level's dialog, with the collider's name used as the level
        // number.
        if (Input.GetMouseButtonDown(0))
        {
            if (_dragableCamera.gameObject.activeSelf == true)
            {
                Ray _levelSelectionRay = _dragableCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit _levelDetails;

                if (Physics.Raycast(_levelSelectionRay, out _levelDetails))
                {
                    if (_levelDetails.collider.gameObject.tag == "Level")
                    {
                        OpenLevelDescriptionDialog(_levelDetails.collider.name);
                        Debug.Log("Level button clicked");
                    }
                }
            }
        }

        //For AD
        if (PlayerPrefs.GetString("GiveReward") == "True")
        {
            // Reached when the GiveReward pref reads "True", as Yes_Func sets it in the editor.
            // The store is shown again, and the current store item's in-app key goes to
            // InappPurchases.
            _inappStore.SetActive(true);
            WatchVideoPopup.SetActive(false);
            _mainMenuInstance.gameObject.GetComponent<InappPurchases>().Purchase(_storeItem._itemInappKey);
            // Any value other than "True", once saved, keeps the check above from granting the
            // reward again on the next frame.
            PlayerPrefs.SetString("GiveReward","false");
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Audio Management
    private void LoadSettings()
    {
        LoadAudioSettings();
    }

    /// <summary>
    /// Picks one of four mixer snapshots from the Music and Sound prefs, both defaulting to 1 (on).
    /// For example, Music 0 with Sound 1 gives Music_Mute; a transition time of 0 applies it at
    /// once.
    /// </summary>
    private void LoadAudioSettings()
    {
        if (PlayerPrefs.GetInt("Music", 1) == 0 && PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            _audioMixerSnapShots[(int)Audio_States.Mute].TransitionTo(0.0f);
        }
        else if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            _audioMixerSnapShots[(int)Audio_States.Music_Mute].TransitionTo(0.0f);
        }
        else if (PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            _audioMixerSnapShots[(int)Audio_States.Sound_Mute].TransitionTo(0.0f);
        }
        else
        {
            _audioMixerSnapShots[(int)Audio_States.Normal].TransitionTo(0.0f);
        }

        LoadAudioIconSettings();
    }

    private void LoadAudioIconSettings()
    {
        // The icon names follow the prefs. The button's normalSprite is then copied from the
        // resolved atlas sprite, so the button's normal state shows the new icon.
        _musicSpriteComponent.spriteName = (PlayerPrefs.GetInt("Music", 1) == 1) ? "music_on_icon" : "music_off_icon";
        _soundSpriteComponent.spriteName = (PlayerPrefs.GetInt("Sound", 1) == 1) ? "sound_on_icon" : "sound_off_icon";

        _musicSpriteComponent.gameObject.GetComponent<UIButton>().normalSprite = _musicSpriteComponent.GetAtlasSprite().name;
        _soundSpriteComponent.gameObject.GetComponent<UIButton>().normalSprite = _soundSpriteComponent.GetAtlasSprite().name;
    }
    #endregion

    #region Level Selection
    private void LoadLevels()
    {
        // Unlocked Level is 1-based and defaults to 1. For example, 3 gives index 2: markers 0 and
        // 1 are shown as cleared (no spin, cleared sprite, collider off), and marker 2 is active
        // and clickable.
        int _currentLocalLevel = PlayerPrefs.GetInt("Unlocked Level", 1) - 1;
        _levelObjects[_currentLocalLevel].gameObject.SetActive(true);
        _levelObjects[_currentLocalLevel].GetComponent<BoxCollider>().enabled = true;

        for (int _clearedLevels = 0; _clearedLevels < _currentLocalLevel; _clearedLevels++)
        {
            _levelObjects[_clearedLevels].GetComponent<TweenRotation>().enabled = false;
            _levelObjects[_clearedLevels].GetComponent<SpriteRenderer>().sprite = _clearedLevel;
            _levelObjects[_clearedLevels].GetComponent<BoxCollider>().enabled = false;
            _levelObjects[_clearedLevels].gameObject.SetActive(true);
        }

        // Aims the dragging camera at the current level's marker, offset by -6 on x and +4 on z,
        // and keeps the camera's own height.
        CameraDragging _clTarget = _dragableCamera.GetComponent<CameraDragging>();
        _clTarget.setTargetVector = new Vector3((_levelObjects[_currentLocalLevel].transform.position.x - 6.0f), _clTarget.gameObject.transform.position.y, (_levelObjects[_currentLocalLevel].transform.position.z + 4.0f));
    }

    private void OpenLevelDescriptionDialog(string _levelNumber)
    {
        PlayAudioShot(ButtonClick.Window_Open);
        // The name must parse as an integer n of 1 or more; it selects _gameLevels[n-1] and is
        // also saved as the Current Level pref.
        LevelDetails _clLevel = _gameLevels[int.Parse(_levelNumber) - 1];
        _missionObjectiveLabel.text = _clLevel._levelObjective;
        PlayerPrefs.SetInt("Current Level", int.Parse(_levelNumber));
        _missionObjectiveDialog.gameObject.SetActive(true);
        _missionObjectiveDialog.PlayForward();
    }
    #endregion


    public void PlayAudioShot(ButtonClick _localClip)
    {
        _buttonAudioSource.PlayOneShot(_buttonClickSounds[(int)_localClip]);
    }

    #region Button Click Functions
    public void OnQuitYes()
    {
         Application.Quit();  
    }


    public void OnQuitNo()
    {
        PlayAudioShot(ButtonClick.Main_Button_Click);
        _quitDialog.SetActive(false);
        _dialogDisplayed = false;
        idlePopup.SetActive(true);

    }


    /// <summary>
    /// Enters level selection: resets the walkthrough objects, turns on the map camera, lays out
    /// the level markers, then starts the main background tween.
    /// </summary>
    public void OnPlay()
    {
        PlayAudioShot(ButtonClick.Main_Button_Click);
        resetDemo();
        _dragableCamera.gameObject.SetActive(true);
        LoadLevels();

        _mainBG.PlayForward();
        _animationController.animationCompleted();
    }

    private void resetDemo()
    {
        _wall.SetActive(false);
        _nextButtonNavigation.SetActive(true);
        _nextButtonLevelSelection.SetActive(true);
    }

    public void OnSettings()
    {
        PlayAudioShot(ButtonClick.Window_Open);
    }

    public void OnRateUs()
    {
        PlayAudioShot(ButtonClick.Main_Button_Click);
        Application.OpenURL(_rateLink);
    }

    public void OnFacebook()
    {
        PlayAudioShot(ButtonClick.Inner_Button_Click);
        Application.OpenURL(_fbLink);
    }

    public void OnShare()
    {
        PlayAudioShot(ButtonClick.Inner_Button_Click);
        SocialNetworks.ShareURL("Call Of Sniper: The Last Commando", _shareLink);
    }

    public void OnMoreGames()
    {
        PlayAudioShot(ButtonClick.Inner_Button_Click);
        Application.OpenURL(_moreLink);
    }

    public void OnMusic()
    {
        PlayAudioShot(ButtonClick.Inner_Button_Click);
        // Flips the pref between 1 and 0, treating a missing pref as 1, then reapplies the
        // snapshot and the icons.
        PlayerPrefs.SetInt("Music", (PlayerPrefs.GetInt("Music", 1) == 1) ? 0 : 1);
        LoadAudioSettings();
    }

    public void OnSound()
    {
        PlayAudioShot(ButtonClick.Inner_Button_Click);
        PlayerPrefs.SetInt("Sound", (PlayerPrefs.GetInt("Sound", 1) == 1) ? 0 : 1);
        LoadAudioSettings();
    }

    public void OnOpenDialog(GameObject _localDialogReference)
    {
        PlayAudioShot(ButtonClick.Window_Open);
        _localDialogReference.SetActive(true);
    }

    public void OnCloseDialog(GameObject _localDialogReference)
    {
        // Closing a dialog here also shows the idle popup again; CloseQuietly skips both the sound
        // and the popup.
        PlayAudioShot(ButtonClick.Window_Close);
        _localDialogReference.SetActive(false);
        idlePopup.SetActive(true);
    }

    public void CloseQuietly(GameObject _localDialogReference)
    {
        _localDialogReference.SetActive(false);
    }


    public void OpenQuietly(GameObject _localDialogReference)
    {
        _localDialogReference.SetActive(true);
    }

    public void OnRemoveAdds()
    {
    }

    public void OnLevelSelectionBack()
    {
        // Undoes OnPlay: hides the back button, mission dialog and map camera, then shows the main
        // background and rewinds its tween.
        _levelSelectionBackButton.gameObject.SetActive(false);
        PlayAudioShot(ButtonClick.Window_Close);
        _mainBG.gameObject.SetActive(true);
        _missionObjectiveDialog.gameObject.SetActive(false);
        _dragableCamera.gameObject.SetActive(false);
        _mainBG.ResetToBeginning();
    }

    public void OnLoadLevel()
    {
        _loading.SetActive(true);
        // The coroutine is started by name, so this string must match the LoadLevel method.
        StartCoroutine("LoadLevel");
    }

    IEnumerator LoadLevel()
    {
        // The async load is started but not awaited; the coroutine finishes one frame later.
        SceneManager.LoadSceneAsync("Gameplay");
        yield return null;
    }

    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public void Buy()
    {
        if (_storeItem != null)
           _storeItem.purchaseItem();

        // Whatever the purchase result, the first Buy during the walkthrough turns on the
        // level-selection next button, moves the tutorial tween forward and ends the walkthrough
        // by setting Store Demo to 1.
        if(PlayerPrefs.GetInt("Store Demo", 0) == 0)
        {
            _nextButtonLevelSelection.gameObject.SetActive(true);
            _animationController.OnPlayTween(Vector3.zero);
            PlayerPrefs.SetInt("Store Demo", 1);
        }
    }
    #endregion

    #region Watch Video Control
    public void showWatchVideoPanel()
    {
        WatchVideoPopup.SetActive(true);
        _inappStore.SetActive(false);
    }

    public void Yes_Func()
    {
        // In the editor the reward flag is set directly, so Update grants the reward on the next
        // frame; elsewhere a rewarded ad is shown instead.
        if (Application.isEditor)
        {
            PlayerPrefs.SetString("GiveReward","True");
            PlayerPrefs.Save();
        }
        else
        {
            AdsManager.Instance.ShowRewardedUnityADS();
        }
    }

    public void No_Func()
    { 
         WatchVideoPopup.SetActive(false);
         _inappStore.SetActive(true);
    }
    #endregion

    #region Social Type Control
    public void g_plusBtn_Click()
    {
        Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.last.commando.sniper.action_battlegrounds.io");
    }

    public void TwitterBtn_Click()
    {
        Application.OpenURL("http://twitter.com/share?text=Call of Sniper: The Last Commando&url=https://play.google.com/store/apps/details?id=com.last.commando.sniper.action_battlegrounds.io");
    }

    public void equipItem()
    {
        // Does nothing until a store item has been shown.
        if(_storeItem != null)
        {
            PlayAudioShot(ButtonClick.Start_Game);
            _storeItem.equipItem();
        }
    }
    #endregion

    public void OnMainBGAnimationCompleted()
    {
        _mainBG.gameObject.SetActive(false);
        _levelSelectionBackButton.gameObject.SetActive(true);
    }

    #region Store Items Reference
    StoreItems _storeItem;
    StoreItems[] _itemsContainer;
    GameObject _lastNavigationButton;

    int _itemIndex;

    public bool navigationEnabled
    {
        get
        {
            // True only when both arrows are active; setting it shows or hides both arrows
            // together.
            return (_inAppStoreReferences._nextNavigation.activeSelf && _inAppStoreReferences._previousNavigation.activeSelf);
        }

        set
        {
            _inAppStoreReferences._nextNavigation.SetActive(value);
            _inAppStoreReferences._previousNavigation.SetActive(value);
        }
    }

    public bool nextNavigationEnabled
    {
        get
        {
            return _inAppStoreReferences._nextNavigation.activeSelf;
        }

        set
        {
            _inAppStoreReferences._nextNavigation.SetActive(value);
        }
    }

    public bool previousNavigationEnabled
    {
        get
        {
            return (_inAppStoreReferences._previousNavigation.activeSelf);
        }

        set
        {
            _inAppStoreReferences._previousNavigation.SetActive(value);
        }
    }
    #endregion

    #region Initial Items Description
    private void defaultItemsUnlock()
    {
        // Runs while the Defaults pref is 0; setting it to 1 afterwards keeps the default weapon
        // grant from repeating.
        if (PlayerPrefs.GetInt("Defaults", 0) == 0)
        {
            IOStream.selectedItem(StoreContentType.WEAPONS, INITIAL_ITEM_INDEX);
            IOStream.defaultPurchaseItem(StoreContentType.WEAPONS, INITIAL_ITEM_INDEX);
            PlayerPrefs.SetInt("Defaults", 1);
        }
    }

    private DynamicAnimationController _animationController;
    #endregion

    public void OnOpenStore()
    {
        idlePopup.SetActive(false);
         PlayAudioShot(ButtonClick.Window_Open);
         // The tab highlight, item list and item are set before the store object is activated.
         Navigtation(StoreContentType.WEAPONS);
        _itemsContainer = _weapons;
        InitializeInventory(_weapons[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
        UpdateStoreHeader();
        _inAppStore.gameObject.SetActive(true);

        // While the walkthrough is unfinished, the wall is shown, only the navigation next button
        // is offered and the tutorial tween plays.
        if(PlayerPrefs.GetInt("Store Demo", 0) == 0)
        {
            _wall.gameObject.SetActive(true);
            _nextButtonNavigation.gameObject.SetActive(true);
            _nextButtonLevelSelection.gameObject.SetActive(false);
            _animationController.OnPlayTween(Vector3.zero);
        }
    }

    public void UpdateStoreHeader()
    {
        _inAppStoreReferences._currentBullets.text = IOStream.getAvailableBullets().ToString();
        _inAppStoreReferences._currentCoins.text = IOStream.getAvailableGoldCoins().ToString();
        _inAppStoreReferences._currentMedics.text = IOStream.getAvailableMedicKits().ToString();
    }

    public void NavigationManager(GameObject _obj)
    {
        // Picks the store tab from the clicked button's name. Each case highlights the tab, swaps
        // _itemsContainer and shows the item at INITIAL_ITEM_INDEX. Names outside the five cases
        // change nothing.
        switch(_obj.name)
        {
            case "Weapons":
                {
                    PlayAudioShot(ButtonClick.Inner_Button_Click);
                    Navigtation(StoreContentType.WEAPONS);
                    _itemsContainer = _weapons;
                    InitializeInventory(_weapons[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
                    price_Obj.SetActive(true);
                    break;
                }

            case "Armor":
                {
                    PlayAudioShot(ButtonClick.Inner_Button_Click);
                    Navigtation(StoreContentType.ARMOR);
                    _itemsContainer = _armor;
                    InitializeInventory(_armor[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
                    price_Obj.SetActive(true);
                    break; 
                }

            case "Health Pack":
                {
                    PlayAudioShot(ButtonClick.Inner_Button_Click);
                    Navigtation(StoreContentType.HEALTH_KIT);
                    _itemsContainer = _healthPack;
                    InitializeInventory(_healthPack[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
                    // Runs after setupItem, which may have turned the equip button on.
                    _mainMenuInstance._equipButton.SetActive(false);
                    price_Obj.SetActive(true);
                    break; 
                }

             case "Bullets":
                {
                    PlayAudioShot(ButtonClick.Inner_Button_Click);
                    Navigtation(StoreContentType.BULLETS);
                    _itemsContainer = _bullets;
                    InitializeInventory(_bullets[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
                    price_Obj.SetActive(true);
                    break; 
                }

             case "Coins":
                {
                    PlayAudioShot(ButtonClick.Inner_Button_Click);
                    Navigtation(StoreContentType.COINS);
                    _itemsContainer = _remoteItems;
                    InitializeInventory(_remoteItems[INITIAL_ITEM_INDEX], INITIAL_ITEM_INDEX);
                    _mainMenuInstance._equipButton.SetActive(false);
                    // Coin packs hide the price object, unlike the other tabs.
                    price_Obj.SetActive(false);
                    break; 
                }
        }
    }

    public void Navigtation(StoreContentType _contentType)
    {
        // On the first call there is no previous tab, so only the new highlight is turned on.
        if( _lastNavigationButton != null)
        {
            _lastNavigationButton.transform.GetChild(0).gameObject.SetActive(false);
        }

        _navigationIndexes[(int)_contentType].transform.GetChild(0).gameObject.SetActive(true);
        _lastNavigationButton = _navigationIndexes[ (int)_contentType ].gameObject;
    }

    // Initialize respective object for in-app store
    private void InitializeInventory(StoreItems _item, int _index = INITIAL_ITEM_INDEX)
    {
        // HidePreviousItems reads _storeItem, so it must run before _storeItem is replaced.
        HidePreviousItems();

        _storeItem = _item;
        _itemIndex = _index;

        UpdateStoreContents();
    }

    private void UpdateStoreContents()
    {
        _storeItem.setupItem();
    }

    private void HidePreviousItems()
    {
        // On the first store open there is nothing to hide; the equip button is left for the next
        // setupItem to decide.
        if(_storeItem == null)
            return;

        _storeItem._modelReference.SetActive(false);

        _buyButton.SetActive(false);
        _selectedButton.SetActive(false);
        _purchasedButton.SetActive(false);
    }

    public void OnNavigationNext()
    {
        PlayAudioShot(ButtonClick.SWIPE);
        // Index + 1 must exist in _itemsContainer; the arrow's visibility comes from the current
        // item's isNextAvailable flag.
        InitializeInventory(_itemsContainer[_itemIndex+1], _itemIndex+1);

        // During the walkthrough the first swipe hides the guide's next button and moves the
        // tutorial tween forward.
        if(PlayerPrefs.GetInt("Store Demo", 0) == 0)
        {
            _nextButtonNavigation.gameObject.SetActive(false);
            _animationController.OnPlayTween(Vector3.zero);
        }
    }

    public void OnNavigationPrevious()
    {
        PlayAudioShot(ButtonClick.SWIPE);
        // Index - 1 must be 0 or more; the previous arrow follows the item's isPrevAvailable flag.
        InitializeInventory(_itemsContainer[_itemIndex-1], _itemIndex-1);
    }
}
