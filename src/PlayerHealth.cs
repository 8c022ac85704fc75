/*
 * Tracks the player's armor and health during gameplay and shows them in UI labels and a blood
 * overlay. Each hit through DecreaseHealth drains armor first and then health, brightens the
 * overlay, and reports a loss once health reaches zero. Update fades the overlay back every frame.
 * Medic kits are counted from IOStream, and each one used restores health.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public static PlayerHealth _loclaPlayerHealth = null;

    [Header("General References")]
    [SerializeField]
    private UILabel _playerHealthUIReference;

    [SerializeField]
    private UILabel _playerArmorUIReference;

    [SerializeField]
    private UILabel _playerHealthRestoreUIReference;


    [Header("Player Health")]
    [SerializeField]
    private float _playerMaxHealth = 100;

    [SerializeField]
    private float _bulletDemageFactor = 5.0f;

    [Header("Player Demage Settings")]
    [SerializeField]
    private UISprite _bloodSprite;

    [SerializeField]
    private float _bloodVisibilityDecreaseDamping;

    [SerializeField]
    private float _bloodVisibilityFactor;


    [Header("Audio FX")]
    [SerializeField]
    private AudioClip _healthKitUseSound;

    private float _currentHealth;
    private float _currentArmor;
    private int _healthRestorePoints;
    private bool _death;
    private bool _armorStatus;

    void Start()
    {
        _currentHealth = _playerMaxHealth;
        _loclaPlayerHealth = this;
        armorStatus();
        setInjectText();
    }

    void Update()
    {
        // Lerps toward a transparent colour every frame, so the overlay fades at a rate set by the
        // damping value.
        _bloodSprite.color = Color.Lerp(_bloodSprite.color, new Color(255, 255, 255, 0), Time.deltaTime * _bloodVisibilityDecreaseDamping);
    }

    private void armorStatus()
    {
        if(IOStream.isArmorAvailable())
        {
            _playerArmorUIReference.transform.parent.gameObject.SetActive(true);
            // Armor starts at 100 only when IOStream reports armor available; otherwise it stays
            // 0, and hits go straight to health.
            _currentArmor = 100;
            _armorStatus = true;
        }
    }

    public void DecreaseHealth()
    {
        if (_death) return;

        // Armor takes the whole hit even when less than one hit's worth is left. For example, 3
        // armor with a factor of 5 gives -2, clamped to 0, and health is untouched.
        if (_currentArmor > 0)
        {
            _currentArmor -= _bulletDemageFactor;
            _currentArmor = (_currentArmor <= 0) ? 0 : _currentArmor;
        }
        else
        {
            _currentHealth -= _bulletDemageFactor;
        }

        _bloodSprite.color = new Color(_bloodSprite.color.r, _bloodSprite.color.g, _bloodSprite.color.b, _bloodSprite.color.a + _bloodVisibilityFactor);

        // Setting _death makes later hits return early, so GameOver runs once.
        if (_currentHealth <= 0)
        {
            _death = true;
            _currentHealth = 0;
            GameOver();
        }

        _playerHealthUIReference.text = _currentHealth.ToString("000");
        _playerArmorUIReference.text = _currentArmor.ToString("000");
    }

    private void setInjectText()
    {
        _healthRestorePoints = IOStream.getAvailableMedicKits();
        _playerHealthRestoreUIReference.text = _healthRestorePoints.ToString("000");
    }

    public void useHealthRestoreInjection()
    {
        if(_healthRestorePoints > 0)
        {
           IOStream.useMedicalKit();
           // The kit count is reread from IOStream after use, so the label follows the stored
           // total.
           setInjectText();
           FPSAudioManager._fpsAudioManager.playGenericSound(_healthKitUseSound, 1.0f);
           // Sets health to 100 however much was lost.
           _currentHealth = 100;
           _playerHealthUIReference.text = _currentHealth.ToString("000");
        }
    }

    private void GameOver()
    {
        Gamemanager._gameManagerInstance.OnGameDecision(GAME_STATE.LOSE);
        FPSAudioManager._fpsAudioManager.StopAll();
        EnemyAndPaths._enemyAndPaths.DisableCurrentLevelEnemies();
    }
}
