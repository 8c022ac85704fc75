/*
 * A static instance, set in Awake, drives the sniper scope: it turns a zoom level into the scope
 * camera's field of view, shows that level as text and plays draw and zoom sounds through the
 * shared audio manager. It also hands out the settings for the current level. Callers need Awake
 * to have run first, because the static reference is null until then.
 */
using UnityEngine;

public class FPSSniperManager : MonoBehaviour {

    [Header("Sniper Settings Per Level")]
    [SerializeField]
    private SniperSettingsPerLevel[] _sniperSettings;

    [Header("Sniper Scope References && Settings")]
    [SerializeField]
    private Camera _sniperScopeCamera;
    [SerializeField]
    private UISlider _sniperScopeSlider;
    [SerializeField]
    private float _minZoomLevel = 1f;
    [SerializeField]
    private float _maxZoomLevel = 5f;

    [Header("Sniper UI References")]
    [SerializeField]
    private UILabel _sniperZoomLevelText;

    [Header("Audio Clips")]
    [SerializeField]
    private AudioClip _genericDraw;
    [SerializeField]
    private AudioClip _sniperZoomClip;
    [SerializeField]
    private AudioClip _breathingSound;

    public static FPSSniperManager _sniperManager;

    void Awake() {
        _sniperManager = this;
    }

    /// <summary>
    /// The field of view is max + 1 − zoom, so with the defaults zoom 1 gives 5 and zoom 5 gives 1;
    /// these parameters hide the serialized zoom fields that have the same names.
    /// </summary>
    public void SniperScope(float _zoomLevel, float _minZoomLevel = 1f, float _maxZoomLevel = 5f) {
        SetSniperScopeLevelText(_zoomLevel);

        //Flip the fieldOfView value using the max value provided
        float calculatedFieldOfView = (_maxZoomLevel + 1) - _zoomLevel;

        //Set the fieldOfView
        _sniperScopeCamera.fieldOfView = calculatedFieldOfView;

        // Play sound
        SniperScopeSound(.3f);
    }

    public void SetSniperScopeLevelText(float _value) {
        _sniperZoomLevelText.text = ((int)_value).ToString() + "X";
    }

    public void SniperAimingSound(float _volume = 1f) {
        FPSAudioManager._fpsAudioManager.playGenericSound(_genericDraw, _volume);
    }

    public void SniperScopeSound(float _volume = 1f) {
        FPSAudioManager._fpsAudioManager.playGenericSound(_sniperZoomClip, _volume);
    }

    /// <summary>
    /// Only the label is reset, to "0X"; the camera's field of view and the slider keep their
    /// values.
    /// </summary>
    public void resetSniperVariables() {
        SetSniperScopeLevelText(0f);
    }

    public SniperSettingsPerLevel getSniperSettings {
        get {
            // Indexed by the current level, so a level index beyond the array throws.
            return _sniperSettings[Gamemanager._currentLevel];
        }
    }

    public float setSniperScopeValue {
        set {
            _sniperScopeSlider.value = value;
        }
    }

    public AudioClip getBreathingClip {
        get {
            return _breathingSound;
        }
    }
}
