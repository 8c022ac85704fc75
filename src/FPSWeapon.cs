/*
 * Drives a first-person weapon: it reads requests from the input manager, fires raycast shots with
 * random spread and damage, reloads by whole magazine or round by round through coroutines timed
 * by the weapon animation component, and eases the view into and out of aim-down-sights. Update
 * and FixedUpdate do work only while _weaponActive is true, which DrawWeapon sets after the draw
 * animation and Deselect or FastDeselectWeapon clear before the object is deactivated. Ammo is
 * held as two counters, the rounds loaded and a reserve pool counted in rounds, and each change to
 * them is mirrored into the _ammoCount label as "loaded/reserve". Start takes magazine size and
 * count from the sniper manager and adds IOStream's stored bullets, while hits on tagged colliders
 * go to the target by SendMessageUpwards or, when the enemy registry reports the last enemy, to
 * the action-kill bullet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * This script takes care of the weapon, the shooting, reloading and everything.
 * there are several options to customized and allow your own style weapon creation.
 */
[RequireComponent(typeof(FPSWeaponAnimations))]
public class FPSWeapon : MonoBehaviour
{

    /// <summary>
    /// WEAPON SCRIPT
    /// </summary>
    /// 


    // weapon reload styles
    public enum ReloadStyle
    {
        /// <summary>
        /// Magzines refills in one ReloadMagzine pass after a single animation; Bullets inserts one
        /// round per insert animation in ReloadBulletByBullet and can be cut short by a fire press.
        /// </summary>
        Bullets, Magzines
    };
    // different types of weapon demange
    public enum DemageMode
    {
        /// <summary>
        /// ConstantDemange rolls between _minDemage and _maxDemage whatever the distance;
        /// VariableDemage scales that roll down linearly toward zero at _weaponRange, as done in
        /// GetWeaponDemage.
        /// </summary>
        ConstantDemange, VariableDemage
    };

    // different fire modes
    public enum FireMode
    {
        /// <summary>
        /// Automatic and Shotgun_Auto fire for as long as the held-fire flag is set; the other
        /// modes consume one press per shot. Knife plays the shooting animation without spending
        /// ammo or casting a ray.
        /// </summary>
        Automatic, Semi, Shotgun_Auto, Shotgun_Semi, Burst, Knife
    }

    [Header("General References")]
    [SerializeField]
    Camera _mainCamera;
 /// <summary>
 /// Movement controller whose move state, crouch and climbing flags drive spread, reload and aim;
 /// this weapon writes isAiming and _canVault back into it.
 /// </summary>
 public   FPS_Control _localFPSControl;
    [SerializeField]
    FPSAnimations _localCameraAnimations;
    [SerializeField]
    FPSWeaponManager _localWeaponManager;
    [SerializeField]
    FPSUI _localCrossManager;
    [SerializeField]
    FPSBulletMarkManager _localMarkManager;
    [SerializeField]
    FPSWeaponAnimations _localWeaponAnimations;
    [SerializeField]
    FPSInputManager _localInputManager;

      
    [Header("Weapon Type")]
    [Space]
    [SerializeField]
    string _weaponName = "Weapon";


    [SerializeField, Range(0, 2.5f)]
    float _weaponWeight = 1;
    [SerializeField]
    ReloadStyle _localWeaponReloadStyle = ReloadStyle.Magzines;
    [SerializeField]
    DemageMode _localWeaponDemageMode = DemageMode.ConstantDemange;
    /// <summary>
    /// Shared by the shot raycast and the crosshair raycast; the default value 1 selects only layer
    /// 0.
    /// </summary>
    [SerializeField]
    LayerMask _localCullingMask = 1;

    [Header("Weapon Identity Settings")]

    [SerializeField]
    int _weaponID;



    [Header("Weapon Physical Settings")]
    [Space]
    [SerializeField]
    bool _canMelee;

    //SETTINGS
    [Header("Weapon Cross Hair Settings")]
    [Space]
    [SerializeField]
    CrossHairs _localCrossHairStyle;

    [Header("Weapon Shooting Settings")]
    [Space]
    [SerializeField]
    FireMode _localWeaponFireMode;
    [SerializeField]
    float _fireRate = .5f;
    [SerializeField]
    float _shotForce = 50.0f;
    [SerializeField]
    float _weaponRange = 100.0f;
    [SerializeField]
    bool _infiniteAmmo;
    [SerializeField]
    int _magzineSize = 30;
    [SerializeField]
    int _numberOfMagzines = 3;
    [SerializeField]
    int _maximumNumberOfMagzines = 15;
    [SerializeField]
    int _pelletCount = 6;
    [SerializeField]
    int _burstCount = 3;
    [SerializeField]
    bool _weaponGoesToIdle;
    /// <summary>
    /// Rounds currently loaded.
    /// </summary>
    int _remaingingAmmoCount;
    /// <summary>
    /// Reserve counted in rounds, not magazines; reloads move rounds from here into the loaded
    /// count.
    /// </summary>
    int _remaingMagzineCount;

    [Header("Weapon Cross Spread Settings")]

    [SerializeField]
    float _baseSpread = 4.0f;
    [SerializeField]
    float _maxSpread = 6.0f;
    [SerializeField]
    float _baseSpreadCrouch = 3.0f;
    [SerializeField]
    float _spreadAIM = 0.4f;
    /// <summary>
    /// Used as a per-second rate while the 0.1 s firing window after a shot is open;
    /// _spreadWhenMoving is the rate otherwise.
    /// </summary>
    [SerializeField]
    float _spreadPerShot = 2.0f;
    [SerializeField]
    float _spreadWhenMoving = 2.0f;
    [SerializeField]
    float _spreadWhenShooting = 2.0f;

    [Header("Weapon Demage Settings")]
    [Range(0, 100)]
    [SerializeField]
    float _minDemage;
    [Range(0, 100)]
    [SerializeField]
    float _maxDemage;

    [Header("Weapon zoom settings")]
    [SerializeField]
    bool _zoom = true;
    /// <summary>
    /// Field of view approached while aiming; when not aiming the camera eases back to a fixed 50.
    /// </summary>
    [SerializeField]
    float _zoomFOV = 50.0f;
    /// <summary>
    /// Per-second factor for every aim ease: pose, field of view and vignette alpha.
    /// </summary>
    [SerializeField]
    float _aimSpeed = 10.0f;
    [SerializeField]
    float _rifleScopeFOV = 3f;
    /// <summary>
    /// Current spread, changed each physics step by UpdateSpread.
    /// </summary>
    [SerializeField]
    float _spread = 1.0f;

    [Header("Weapon Aiming Positioning")]
    [SerializeField]
    bool _aimDownSights;
    [SerializeField]
    Vector3 _aimPosition = Vector3.zero;
    [SerializeField]
    Vector3 _aimRotation = Vector3.zero;

    [Header("Weapon Recoil Settings")]
    [SerializeField]
    bool _recoil = true;
    /// <summary>
    /// Hip and aiming recoil strengths; PlayRecoil passes both and the camera animation picks by
    /// the aiming flag.
    /// </summary>
    [SerializeField]
    float _recoilIntensity = 0.5f;
    [SerializeField]
    float _recoilIntensityAiming = 0.5f;
    [SerializeField]
    bool _limitUpWardRecoil;
    [SerializeField]
    float _maxUpWardRecoil = 3f;
    [SerializeField]
    float _minSideWayRecoil = -0.5f;
    [SerializeField]
    float _maxSideWayRecoil = 0.5f;
    [SerializeField]
    bool _weaponKickBack;
    [SerializeField]
    float _weaponKick = 0.5f;
    /// <summary>
    /// Divided by 10 before it reaches the camera recoil, so 0.1 arrives as 0.01.
    /// </summary>
    [SerializeField]
    float _recoilTimer = 0.1f;
    /// <summary>
    /// X Euler angle of the muzzle flash; _yOffset gives Y and Z is random per shot.
    /// </summary>
    [SerializeField]
    float _xOffset = 90f;

    [Space]
    [Header("Procedural Sniper Shooting")]
    [SerializeField]
    bool _useProcdeuralSniperShots;
    [Range(0, 100)]
    [SerializeField]
    float _jerkAmmount;
    [Range(0, 200)]
    [SerializeField]
    float _restoreInterval;

    [Space]
    [Header("Weapon Scope Settings")]
    [SerializeField]
    bool _scope;
    [Range(0, 100)]
    [SerializeField]
    float _normalBreathingSpeed;
    [Range(0, 100)]
    public float _aimBreathingMovement;
    float _targetBreathingMovement;
    [SerializeField]
    GameObject _scopeCrossHair;
    /// <summary>
    /// While aiming, this object's transform is the ray origin and direction for shots instead of
    /// the main camera.
    /// </summary>
    [SerializeField]
    GameObject _scopeCamera;
    [SerializeField]
    GameObject _scopeRenderer;
    [SerializeField]
    FPSRifleScope _rifleScope;

    [Space]
    [Header("Blood Effects")]
    [SerializeField]
    GameObject[] _bloodEffects;

    [Space]
    [Header("Weapon Muzzle Settings")]
    [SerializeField]
    bool _weaponMuzzle;
    [SerializeField]
    GameObject _weaponMuzzleParticle;
    [SerializeField]
    float _yOffset;

    [Space]
    [Header("Weapon Smoke Settings")]
    [SerializeField]
    bool _smoke;
    [SerializeField]
    GameObject _weaponSmokeParticle;
    [SerializeField]
    Transform _smokeTransform;

    [Space]
    [Header("Weapon Tracer Settings")]
    [SerializeField]
    GameObject _bulletTracerPrefab;
    [SerializeField]
    Transform _tracerTransform;
    [SerializeField]
    bool _tracer = true;
    [SerializeField]
    float _tracerSpeed = 200.0f;

    [Space]
    [Header("Weapon Shell Settings")]
    [SerializeField]
    bool _shells;
    [SerializeField]
    GameObject _shellPrefab;
    [SerializeField]
    Transform _shellEjactionTransform;
    [SerializeField]
    float _delayToInstantiateShell;
    [SerializeField]
    float _minEjactionForce = 2;
    [SerializeField]
    float _maxEjactionForce = 5;

    [Space]
    [Header("Weapon Spread Settings")]
    float _nextFireTime;
    float _nextReloadTime;
    float _nextVaultTime;
    /// <summary>
    /// Deadline 0.1 s after the latest shot; while it lies ahead the camera firing flag stays on
    /// and spread grows at the per-shot rate.
    /// </summary>
    float _firingTime;
    /// <summary>
    /// Blocks reload, fire and aim while true.
    /// </summary>
    bool _fighting;

    [SerializeField]
    bool _weaponActive = false;


    bool _aiming;
    bool _reloading;
    

    /// <summary>
    /// Bullet impact related
    /// </summary>
    /// 


    [Space]
    [Header("Bullet Impact Particles")]
    [SerializeField]
    GameObject _genericImpactParticleReference;

    [Space]
    [Header("Image Effects")]
    [SerializeField]
    bool _enableChromarticAbbreation;
    /// <summary>
    /// Its alpha acts as the aiming vignette strength and is faded in and out by AimDownSights.
    /// </summary>
    [SerializeField]
    UISprite _focusVignetteAndChromaticAbbreation;

    [Space]
    [Header("Weapon Optimization Settings")]
    [Tooltip("Change the cross hair color on the basis of the target it's hitting.")]
    [SerializeField]
    bool _checkCurrentTarget;

    [Header("Sniper UI References")]
    [SerializeField]
    UILabel _ammoCount;



    /// <summary>
    ///---------------------------Sniper mode Configurations---------------------------//
    /// </summary>

    [Header("Action Camera References")]
    [SerializeField]
    ActionBullet _actionKillBullet;

    /// <summary>
    /// Set in Start to the instance that started, so with several weapons it refers to the last one
    /// started.
    /// </summary>
    public static FPSWeapon _sniperGun = null;
    /// <summary>
    /// Counts rounds fired by NormalShooting only; shotgun and burst shots do not add to it.
    /// </summary>
    int _usedBullets;
    /// <summary>
    /// Rounds from the configured magazines plus the first load; once _usedBullets passes it, each
    /// further normal shot draws on IOStream's stored bullets.
    /// </summary>
    int _realTotalBullets;
    /// <summary>
    /// Keeps the idle animation from restarting every frame while no shot is requested.
    /// </summary>
    bool _isIdle;

    public bool OutOfAmmo
    {
        get
        {
            // Empty only when both the loaded rounds and the reserve are zero.
            if ((_remaingingAmmoCount == 0) && (_remaingMagzineCount == 0))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }


    //Disable the chromatic abbreation in case of knife.
    void OnEnable()
    {
        // OnEnable runs on each reactivation, so the knife reset applies every time the knife is
        // brought up again.
        DisableAbbreationForKnife();
    
    }


    // Use this for initialization
    void Start()
    {
		//WEAPON AND BULLET SETTINGS
		_sniperGun = this;
		// FPSSniperManager._sniperManager must exist before this Start runs.
		_magzineSize = FPSSniperManager._sniperManager.getSniperSettings._magzineSize;
		_numberOfMagzines = FPSSniperManager._sniperManager.getSniperSettings._availableMagzine;

        // Example: magazine 10 and 3 magazines gives 10 × (3 + 1) = 40 rounds.
        _realTotalBullets = _magzineSize * (_numberOfMagzines + 1);

		_remaingingAmmoCount = _magzineSize;
		// With the same numbers and 5 stored bullets the reserve starts at 30 + 5 = 35 and the
		// label shows "10/35".
		_remaingMagzineCount = (_magzineSize * _numberOfMagzines) + IOStream.getAvailableBullets();

        // Captures the Inspector aiming breath as the value AimDownSights keeps restoring.
        _targetBreathingMovement = _aimBreathingMovement;

        _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;
    }

   
    void Update()
    {
        if (_weaponActive)
        {
            // The reload flag stays on through a reload and also until _nextReloadTime, covering
            // the stop-reload animation of bullet-by-bullet reloads.
            if (_localWeaponAnimations != null)
            {
                if (_reloading)
                {
                    _localWeaponAnimations._isReloading = true;
                }
                else
                {
                    if (_nextReloadTime > Time.time)
                    {
                        _localWeaponAnimations._isReloading = true;
                    }
                    else
                    {
                        _localWeaponAnimations._isReloading = false;
                    }
                }

            }

            // Input runs first so the UI, aim pose and flags below reflect this frame's decisions.
            GetUserInput();


            if (_localCrossManager != null)
            {
                UpdateUI();
            }
            if (_aimDownSights)
            {
                AimDownSights();
            }
            // Firing counts as active for 0.1 s after each shot, the window set by every shooting
            // method.
            if (_firingTime > Time.time)
            {
                _localCameraAnimations._isFiring = true;
            }
            else
            {
                _localCameraAnimations._isFiring = false;
            }
            if (_aiming)
            {
                _localFPSControl.isAiming = true;
            }
            else
            {
                _localFPSControl.isAiming = false;
            }
        }



    }

    //-----------------------fixed update for the timing
    void FixedUpdate()
    {

        if (_weaponActive)
        {
            if (_localWeaponAnimations != null)
            {
                // Runs on the physics step, so Time.deltaTime inside UpdateSpread is the fixed
                // timestep.
                _localWeaponAnimations.MoveAnimations();
            }

            UpdateSpread();
        }

    }

    void AimDownSights()
    {

        if (_aiming)
        {
            if (_scope)
            {
                // Scope objects are switched on or off every frame according to the aiming state.
                _scopeCrossHair.SetActive(true);
                _scopeCamera.SetActive(true);
                _scopeRenderer.SetActive(true);
            }

            // Lerp toward a target with deltaTime × speed gives an easing curve: with speed 10 at
            // 60 fps each frame covers about a sixth of the remaining gap.
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(_aimRotation), Time.deltaTime * _aimSpeed);
            transform.localPosition = Vector3.Lerp(transform.localPosition, _aimPosition, Time.deltaTime * _aimSpeed);

            // Eases the breath amount back toward the Start value and pushes it to the camera
            // animation every aiming frame.
            _aimBreathingMovement = Mathf.Lerp(_aimBreathingMovement, _targetBreathingMovement, Time.deltaTime * _restoreInterval);
            _localCameraAnimations.setAimingBreath = _aimBreathingMovement;


            if (_zoom)
            {
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, _zoomFOV, Time.deltaTime * _aimSpeed);
            }

            if (_enableChromarticAbbreation)
            {
                // Only alpha is driven toward 1; the sprite's existing colour channels are kept.
                _focusVignetteAndChromaticAbbreation.color = Color.Lerp(_focusVignetteAndChromaticAbbreation.color, new Color(_focusVignetteAndChromaticAbbreation.color.r, _focusVignetteAndChromaticAbbreation.color.g, _focusVignetteAndChromaticAbbreation.color.b, 1f), Time.deltaTime * _aimSpeed);
            }

        }
        else
        {
            if (_scope)
            {
                _scopeCrossHair.SetActive(false);
                _scopeCamera.SetActive(false);
                _scopeRenderer.SetActive(false);
            }

            if (_zoom)
            {
                // Unaimed field of view returns to a fixed 50, the same value the knife reset
                // uses.
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, 50f, Time.deltaTime * _aimSpeed);
            }

            if (_enableChromarticAbbreation)
            {
                // Fades the vignette to fully transparent black when not aiming.
                _focusVignetteAndChromaticAbbreation.color = Color.Lerp(_focusVignetteAndChromaticAbbreation.color, new Color(0f, 0f, 0f, 0f), Time.deltaTime * _aimSpeed);
            }

            _localCameraAnimations.setAimingBreath = _normalBreathingSpeed;
        }
    }


    //Spread is where the character aiming goes or perfectly go towards the end point where the weapon will fire the bullet.
    void UpdateSpread()
    {
        // Clamping first keeps spread inside [_spreadAIM, _maxSpread]; any overshoot from the
        // steps below is cut back on the next physics step.
        _spread = Mathf.Clamp(_spread, _spreadAIM, _maxSpread);

        // Moving or firing: aiming eases toward the standing or crouched base, hip fire grows
        // spread linearly toward the maximum.
        if (_localFPSControl._moveState != MoveStates.Idle || _firingTime > Time.time)
        {
            if (_aiming)
            {
                if (_localFPSControl.isCrouched)
                {
                    if (_spread != _baseSpreadCrouch)
                    {
                        // The easing rate is the per-shot rate inside the firing window and the
                        // moving rate otherwise.
                        _spread = Mathf.Lerp(_spread, _baseSpreadCrouch, (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime);
                    }
                }
                else if (_spread != _baseSpread)
                {
                    _spread = Mathf.Lerp(_spread, _baseSpread, (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime);
                }
            }
            else
            {
                if (_spread < _maxSpread)
                {
                    // Example: rate 2 and a 0.02 s step add 0.04 per step, so growing from 4 to 6
                    // takes 50 steps, one second.
                    _spread += (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime;
                }
            }
        }
        else
        {
            // Standing still: aiming settles toward the tightest spread, hip fire back to the base
            // for the current stance.
            if (_aiming)
            {
                if (_spread != _spreadAIM)
                {
                    _spread = Mathf.Lerp(_spread, _spreadAIM, _spreadWhenMoving * Time.deltaTime);
                }
            }
            else
            {
                // The crouch branch is taken only when crouched and the crouch base differs from
                // the standing base.
                if (_localFPSControl.isCrouched && _baseSpreadCrouch != _baseSpread)
                {
                    if (_spread != _baseSpreadCrouch)
                    {
                        _spread = Mathf.Lerp(_spread, _baseSpreadCrouch, _spreadWhenMoving * Time.deltaTime);
                    }
                }
                else
                {
                    if (_spread != _baseSpread)
                    {
                        _spread = Mathf.Lerp(_spread, _baseSpread, _spreadWhenMoving * Time.deltaTime);
                    }
                }
            }
        }
    }

    //Following mechanisms and procedures are used for the custom shooting system and firing.
    void GetUserInput()
    {
        // Reload needs no reload in progress or cooling down, a magazine that is not full, reserve
        // left, and no fighting, climbing or vault in progress.
        bool _canReload = (_nextReloadTime < Time.time && !_reloading && _remaingingAmmoCount < _magzineSize && _remaingMagzineCount > 0 && !_fighting && !_localFPSControl._isClimbing & _nextVaultTime < Time.time);
        // The reload request is consumed only when a reload can start.
        if (_canReload && _localInputManager.IsReloaded)
        {
            if (_remaingingAmmoCount < _magzineSize)
            {
                Reload();
                // The reload request is cleared only after a reload has been started.
                _localInputManager.IsReloaded = false;
            }
        }
        // Fire needs the fire, reload and vault deadlines passed and no reload or fighting in
        // progress.
        bool _canFire = (_nextFireTime < Time.time && _nextReloadTime < Time.time && _remaingingAmmoCount >= 0 && !_reloading && !_fighting && _nextVaultTime < Time.time);
        if (_canFire)
        {
            if (isFiring())
            {
                // Pulling the trigger on an empty magazine with reserve left starts a reload
                // instead of a shot.
                if (_remaingingAmmoCount == 0 && _remaingMagzineCount > 0)
                {
                    //reload the weapon
                    Reload();
                    // Clears the input manager's state so the trigger press that started the
                    // reload does not fire once it ends.
                    _localInputManager.ResetVariablesOnReloading();
                }
                else if (_remaingingAmmoCount > 0)
                {
                    //fire weapon
                    Shooting();
                    _isIdle = false;
                }
                else if (_remaingingAmmoCount == 0 && _remaingMagzineCount == 0)
                {
                    //out of ammo
                    print("Gun is empty");
                }
            }
            else
            {
                // No shot requested while firing is allowed: optionally fall back to the idle
                // animation once.
                if (_weaponGoesToIdle)
                {
                    if (!_isIdle)
                    {
                        _localWeaponAnimations.PlayIdleAnimation();
                        _isIdle = true;
                    }
                }
            }
        }
        else
        {
            // Firing is blocked during a bullet-by-bullet reload, but a fire press with at least
            // one round loaded and not running ends the reload early.
            if (_reloading && _localWeaponReloadStyle == ReloadStyle.Bullets)
            {
                if (_localFPSControl._moveState != MoveStates.Running && _remaingingAmmoCount > 0 && _localInputManager.IsShootingNormal)
                {
                    // Stopping by name works because Reload starts this coroutine with a string;
                    // the stop coroutine then plays the closing animation and sets the reload
                    // cooldown.
                    StopCoroutine("ReloadBulletByBullet");
                    StartCoroutine(StopReloadBulletByBullet());
                    _localInputManager.IsShootingNormal = false;
                }

            }
        }
        // Aiming is allowed only when not reloading, sights are enabled and no fighting, climbing
        // or vault is in progress.
        bool _canAim = (!_reloading && _aimDownSights && !_fighting && !_localFPSControl._isClimbing & _nextVaultTime < Time.time);
        if (_canAim)
        {
            // Each IsAiming request toggles aiming on or off, and the request is cleared below so
            // one press toggles once.
            if (_localInputManager.IsAiming && !_aiming)
            {
                _aiming = true;
            }
            else
		if (_localInputManager.IsAiming && _aiming)
            {
                _aiming = false;
            }
            _localInputManager.IsAiming = false;
        }
        else
        {
            // Any blocking condition drops aiming at once, for example starting a reload.
            _aiming = false;
        }
    }

    bool isFiring()
    {

        // Held-fire modes read the flag without clearing it; single-shot modes clear it so each
        // press gives one shot.
        if (_localWeaponFireMode == FireMode.Automatic || _localWeaponFireMode == FireMode.Shotgun_Auto)
        {
            if (_localInputManager.IsShootingAuto)
            {
                return true;
            }
        }
        else if (_localWeaponFireMode == FireMode.Semi || _localWeaponFireMode == FireMode.Shotgun_Semi || _localWeaponFireMode == FireMode.Burst || _localWeaponFireMode == FireMode.Knife)
        {
            if (_localInputManager.IsShootingNormal)
            {
                _localInputManager.IsShootingNormal = false;
                return true;
            }
        }
        return false;
    }

    //this will shoot the gun.
    void Shooting()
    {

        // Only Automatic and Semi shots call AlertEnemies; shotgun, burst and knife shots do not.
        if (_localWeaponFireMode == FireMode.Automatic || _localWeaponFireMode == FireMode.Semi)
        {
            //logic for automatic and semi automatic shooting
            NormalShooting();
            EnemyAndPaths._enemyAndPaths.AlertEnemies();
        }
        else if (_localWeaponFireMode == FireMode.Shotgun_Auto || _localWeaponFireMode == FireMode.Shotgun_Semi)
        {
            ShotGunShot();
        }
        else if (_localWeaponFireMode == FireMode.Burst)
        {
            BurstShot();
        }
        else if (_localWeaponFireMode == FireMode.Knife)
        {
            Knife();
        }
    }

    void Knife()
    {

        // Sets the same fire cooldown and firing window as other modes but spends no ammo and
        // casts no ray.
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;

        generalShootingAnimationPlayer();
    }

    void NormalShooting()
    {
        // Cooldown and firing window first, then ammo spent and shown, then the ray, effects,
        // animation and recoil.
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;
        _remaingingAmmoCount--;

        _usedBullets++;

        _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;

        // Must follow the _usedBullets increment so the shot that crosses _realTotalBullets is
        // counted.
        AvailableBulletsCheck();


        FireOneShot();
        StartCoroutine(FireEffects());
        generalShootingAnimationPlayer();
        PlayRecoil();
    }

    void AvailableBulletsCheck()
    {
        if (_usedBullets > _realTotalBullets)
        {
            IOStream.availableBulletUsed();
        }
    }

    void ShotGunShot()
    {

        // One cooldown and one loaded round per shotgun shot, however many pellets are cast.
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;

        _remaingingAmmoCount--;
        _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;

        // Each pellet calls FireOneShot, which draws its own random spread direction.
        for (int i = 0; i < _pelletCount; i++)
        {
            FireOneShot();
        }

        StartCoroutine(FireEffects());
        generalShootingAnimationPlayer();
        PlayRecoil();
    }

    void BurstShot()
    {
        // The next trigger is allowed _fireRate after the burst starts, while the burst's own
        // rounds are spaced _fireRate apart.
        StartCoroutine(Burst());
        _nextFireTime = _fireRate + Time.time;
    }

    IEnumerator Burst()
    {
        // Stops early when the magazine runs dry, so a burst of 3 with 2 rounds left fires 2.
        for (int i = 0; i < _burstCount && _remaingingAmmoCount > 0; i++)
        {
            FireOneShot();
            _firingTime = 0.1f + Time.time;
            _remaingingAmmoCount--;
            _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;
            StartCoroutine(FireEffects());
            generalShootingAnimationPlayer();
            PlayRecoil();
            yield return new WaitForSeconds(_fireRate);
        }
    }

    void generalShootingAnimationPlayer()
    {
        // The procedural sniper animation is used only while aiming with that option on; otherwise
        // the normal shooting animation gets the aiming flag.
        if (_useProcdeuralSniperShots && _aiming)
        {
            _localWeaponAnimations.PlaySniperProceduralShootingAnimation(_aiming, _jerkAmmount);
        }
        else
        {
            _localWeaponAnimations.PlayShootingAnimation(_aiming);
        }
    }

    // play camera recoil
    void PlayRecoil()
    {
        if (_recoil)
        {
            // Forwards all recoil settings; the camera animation chooses between the hip and
            // aiming intensity.
            _localCameraAnimations.PlayRecoil(_aiming, _recoilIntensity, _recoilIntensityAiming, _minSideWayRecoil, _maxSideWayRecoil, _recoilTimer / 10, _weaponKickBack, _weaponKick, _limitUpWardRecoil, _maxUpWardRecoil);
        }
    }

    // spawn bullet shell, spawn muzzle effects
    IEnumerator FireEffects()
    {
        // With the muzzle flash on, this coroutine waits its 0.1 s first, so smoke and shells
        // appear after the flash goes out.
        if (_weaponMuzzle)
        {
            _weaponMuzzleParticle.SetActive(true);
            _weaponMuzzleParticle.transform.localRotation = Quaternion.Euler(new Vector3(_xOffset, _yOffset, Random.Range(0f, 360f)));
            yield return new WaitForSeconds(0.1f);
            _weaponMuzzleParticle.SetActive(false);
        }
        if (_smoke)
        {
            GameObject _smokeClone = Instantiate(_weaponSmokeParticle, _smokeTransform.position, _smokeTransform.rotation);
            Destroy(_smokeClone, 2.0f);
        }
        if (_shells)
        {
            if (_shellEjactionTransform != null && _shellPrefab != null)
            {
                yield return new WaitForSeconds(_delayToInstantiateShell);
                GameObject _shellClone = Instantiate(_shellPrefab, _shellEjactionTransform.position, _shellEjactionTransform.rotation);
                // Shells fly along the spawn point's right axis at a random speed between the two
                // ejection forces and are removed after one second.
                _shellClone.GetComponent<Rigidbody>().velocity = _shellClone.transform.right * Random.Range(_minEjactionForce, _maxEjactionForce);
                Destroy(_shellClone, 1.0f);
            }
        }
    }


    // spawn bullet tracer
    void Tracer(Vector3 _tracerDirection, float _lifeTime)
    {
        // Spawns a tracer at _tracerTransform, pushes it with an impulse of direction ×
        // _tracerSpeed and destroys it after _lifeTime seconds.
        if (_tracer)
        {
            GameObject _tracerClone = Instantiate(_bulletTracerPrefab, _tracerTransform.position, _tracerTransform.rotation);
            _tracerClone.GetComponent<Rigidbody>().AddForce(_tracerDirection * _tracerSpeed, ForceMode.Impulse);
            Destroy(_tracerClone, _lifeTime);
        }
    }

    //reload the weapon according to its reload style.
    void Reload()
    {
        // Chooses the reload coroutine by reload style; both set _reloading for their duration.
        if (_localWeaponReloadStyle == ReloadStyle.Magzines)
        {
            StartCoroutine(ReloadMagzine());
        }
        else if (_localWeaponReloadStyle == ReloadStyle.Bullets)
        {
            // Started by name so GetUserInput and the coroutine itself can stop it with
            // StopCoroutine("ReloadBulletByBullet").
            StartCoroutine("ReloadBulletByBullet");
        }
    }

    //insert the bullets one by one until the magzine is full or the reloading is stopped.
    IEnumerator ReloadBulletByBullet()
    {
        _reloading = true;
        _localWeaponAnimations.PlayStartReload();
        yield return new WaitForSeconds(_localWeaponAnimations.GetStartReloadTime());

        // Inserts until the magazine is full, the reserve is empty or _reloading is cleared by an
        // interrupt.
        while (_remaingingAmmoCount < _magzineSize && _remaingMagzineCount > 0 && _reloading)
        {
            _localWeaponAnimations.PlayInsertReload();
            yield return new WaitForSeconds(_localWeaponAnimations.GetInsertBulletTime() / 2f);
            // Checked halfway through each insert so an interrupt during the animation adds no
            // round.
            if (_reloading)
            {
                _remaingingAmmoCount++;
                if (!_infiniteAmmo)
                {
                    // With infinite ammo the reserve is not spent, though the loop still ends when
                    // it is zero.
                    _remaingMagzineCount--;
                }
                _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;
            }
            yield return new WaitForSeconds(_localWeaponAnimations.GetInsertBulletTime() / 2f);
        }

        // Reached when the loop ends on its own; it closes the reload the same way an interrupt
        // does.
        if (_reloading)
        {
            StartCoroutine(StopReloadBulletByBullet());
            StopCoroutine("ReloadBulletByBullet");
        }
    }

    IEnumerator StopReloadBulletByBullet()
    {
        // Reload and fire stay blocked until the stop animation's length has passed.
        _nextReloadTime = _localWeaponAnimations.GetStopReloadTime() + Time.time;
        _reloading = false;
        _localWeaponAnimations.PlayStopReload();
        yield return new WaitForSeconds(_localWeaponAnimations.GetStopReloadTime());
    }

    //update the cross hair according to the aim, target and spread.
    void UpdateUI()
    {
        // Crosshair is hidden while aiming, tinted from a centre raycast every frame, and sized at
        // a tenth of the spread, so spread 4 gives 0.4.
        _localCrossManager.ShowCrossHair(!_aiming);
        _localCrossManager.SetCrossHairType(_localCrossHairStyle);
        _localCrossManager.SetCrossHairColor(TargetInfo());
        _localCrossManager.SetCrossSpread(_spread / 10f);
    }

    // creating normal line for bullet based on spread and following the camera forward direction.
    //--------fire each shot as it's been called
	void FireOneShot(bool _shotGunFire = false)
	{
		//this is where the aiming logic is defined, if the person is aiming using the scope or even ADS
		Transform _usedTransform = (!_aiming) ? _mainCamera.transform : _scopeCamera.transform;

		//enables the direction and the direction of aim to be transformed depending on the target direction.
		Vector3 _bulletDirection = _usedTransform.transform.TransformDirection(ShotDirection());
		//fetching the position of aiming.
		Vector3 _origin = _usedTransform.transform.position;
        
        //stating the ray from the specefic origin towards the direction

		//This ray is directional aimed, and forward oriented ray
		Ray _ray = new Ray(_origin, _bulletDirection);
		//fetching all the properties of the bullet
		ShotDemage shotDemage = new ShotDemage();
		// Impact force always points along the main camera's forward direction, even when the ray
		// comes from the scope camera.
		shotDemage._bulletForceDirection = _mainCamera.transform.forward;
		shotDemage._bulletImpactFoce = _shotForce;

        RaycastHit _hit;
         //this is the logic which is usuided so that the direction can be shot when the raycast collider and the forward transform of the ray hit the specefic object.
		if (Physics.Raycast(_ray, out _hit,_weaponRange, _localCullingMask))
        {
            // Damage depends on hit distance only in the VariableDemage mode.
            shotDemage._bulletDemage = GetWeaponDemage(_hit.distance);
            //Enemy Logic
            if (_hit.collider.tag == "Head")
            {
              
                shotDemage._shotHitPart = RAG_DOLL_BODY_PARTS.HEAD;
                // When the registry reports the last enemy, the hit goes to the action-kill
                // bullet, which is given the hit data and activated instead of the target being
                // damaged directly.
                if (EnemyAndPaths._enemyAndPaths.isLastEnemy)
                {
                    _actionKillBullet.setTarget(_hit.point, _actionKillBullet.transform.position, shotDemage, _hit.transform, _hit.normal);
                    _actionKillBullet.gameObject.SetActive(true);
                }
                else
                {
                   
                    // RequireReceiver makes Unity log an error if no object up the hierarchy has a
                    // MessageReceiver method.
                    _hit.transform.SendMessageUpwards("MessageReceiver", shotDemage, SendMessageOptions.RequireReceiver);
                    playBloodEffect(_hit.point,_hit.normal);
                }
            }
            else if (_hit.collider.tag == "Body")
			{
                shotDemage._shotHitPart = RAG_DOLL_BODY_PARTS.BODY;
                
                if (EnemyAndPaths._enemyAndPaths.isLastEnemy)
                {
                    _actionKillBullet.setTarget(_hit.point, _actionKillBullet.transform.position, shotDemage, _hit.transform, _hit.normal);
                    _actionKillBullet.gameObject.SetActive(true);
                }
                else
                {
                    
                    
                    _hit.transform.SendMessageUpwards("MessageReceiver", shotDemage, SendMessageOptions.RequireReceiver);
                    playBloodEffect(_hit.point, _hit.normal);
				}
			}
            else if (_hit.collider.tag == "Hostage")
            {
                // Hostage hits are marked as head hits and sent to the hit object itself rather
                // than up its parents.
                shotDemage._shotHitPart = RAG_DOLL_BODY_PARTS.HEAD;
                _hit.transform.SendMessage("MessageReceiver", shotDemage, SendMessageOptions.RequireReceiver);
                Instantiate(_bloodEffects[Random.Range(0, _bloodEffects.Length)], _hit.point, Quaternion.FromToRotation(Vector3.up, _hit.normal));
            }
            else
            {
                // Other surfaces get the generic impact effect, parented to the hit object so it
                // moves with it, and removed after two seconds.
                GameObject _particleCloneGeneric = Instantiate(_genericImpactParticleReference, _hit.point, Quaternion.FromToRotation(Vector3.up, _hit.normal));
                _particleCloneGeneric.transform.parent = _hit.transform;
                Destroy(_particleCloneGeneric, 2.0f);
            }


        }


	}

    float GetWeaponDemage(float _distance)
    {
        // Example: min 20, max 40, range 100, hit at 25 m with a roll of 30 gives 30 × (1 − 0.25)
        // = 22.5 in VariableDemage mode.
        return _localWeaponDemageMode == DemageMode.ConstantDemange ? Random.Range(_minDemage, _maxDemage) : (Random.Range(_minDemage, _maxDemage) * (1f - (_distance / _weaponRange)));
    }

    //---------creating the shot direction
    Vector3 ShotDirection()
    {
        // Offsets reach ±0.01 × spread / 1.5, so spread 6 gives ±0.04 against a forward of 1,
        // about 2.3 degrees off centre.
        float _x = Random.Range(-0.01f, 0.01f) * _spread / 1.5f;
        float _y = Random.Range(-0.01f, 0.01f) * _spread / 1.5f;
        return new Vector3(_x, _y, 1f);
    }

    //-------check whats under the aim for the specefic color hints.
    Color TargetInfo()
    {
        // Uses the main camera's centre ray with no spread, so the tint shows what sits straight
        // ahead rather than where a shot will land.
        Vector3 _bulletDirection = _mainCamera.transform.TransformDirection(Vector3.forward);
        Vector3 _origin = _mainCamera.transform.position;
            Ray _ray = new Ray(_origin, _bulletDirection);
 
            RaycastHit _hit;
             if (Physics.Raycast(_ray, out _hit, _weaponRange, _localCullingMask))
             {
                 // Red for enemies, black for explosives, white for anything else or no hit within
                 // range.
                 if (_hit.collider.tag == "Enemy")
                 {
                     return Color.red;

                 }
                 else
                 if (_hit.collider.tag == "Explosives")
                 {
                     return Color.black;
                 }
                 else
                 {
                     return Color.white;
                 }
             }
             return Color.white;
    }

    float GetHideTime()
    {
        // Wraps the animation component's hide duration.
        return _localWeaponAnimations.GetHideTime();
    }


    // select this weapon, call draw weapon
    public void Select()
    {
    
        // Begins the draw; the weapon takes no input until the draw animation has finished.
        StartCoroutine(DrawWeapon());
    }

    //after initlizing the weapon pop, the animation will be displayed and played. and the weapon will be visible to wield as the functions will be activated.
    IEnumerator DrawWeapon()
    {
        _localWeaponAnimations.PlayDrawAnimation();       
        yield return new WaitForSeconds(_localWeaponAnimations.GetDrawTime());
        // Manager readiness and this weapon's activity both turn on only after the draw time has
        // elapsed.
        _localWeaponManager._ready = true;      
        _weaponActive = true;
    }
    //when the weapon for this is animated to be removed.
    void FastDeselectWeapon()
    {
        // Clears the same state as Deselect, then deactivates at once with no hide animation and
        // no call to EnableWeapon.
        _localCrossManager.ShowCrossHair(false);
        _aiming = false;
        _localFPSControl.isAiming = false;
        _localFPSControl._canVault = false;
        _localCameraAnimations._isFiring = false;
        _reloading = false;
        StopCoroutine(ReloadMagzine());
        _weaponActive = false;
        _localWeaponAnimations.StopReload();
        _localWeaponManager._ready = false;

        DisableWeaponStatus(false);
    }

    //function for reloading and checking the weapons data and if this enough ammo left. reload the weapon.
    IEnumerator ReloadMagzine()
    {
        _reloading = true;
        // An empty magazine chooses the empty-reload animation and its duration.
        _localWeaponAnimations.PlayReloadAnimation(_remaingingAmmoCount == 0);
        
        yield return new WaitForSeconds(_localWeaponAnimations.GetReloadTime(_remaingingAmmoCount == 0));
        // Ammo is transferred only if the weapon is still active when the animation ends.
        if (_weaponActive)
        {
            if (!_infiniteAmmo)
            {
                // Example with magazine 10: 3 loaded and 20 in reserve gives reserve 13 and 10
                // loaded; 3 loaded and 5 in reserve gives 8 loaded and reserve 0.
                if (_remaingingAmmoCount + _remaingMagzineCount > _magzineSize)
                {
                    _remaingMagzineCount -= _magzineSize - _remaingingAmmoCount;
                    _remaingingAmmoCount = _magzineSize;

                }
                else
                {
                    _remaingingAmmoCount += _remaingMagzineCount;
                    _remaingMagzineCount = 0;
                }

                _ammoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;
            }
            else
            {
                // Infinite ammo refills the magazine without touching the reserve or the label.
                _remaingingAmmoCount = _magzineSize;
            }
           
        }
        // Cleared even when the weapon was deactivated during the wait.
        _reloading = false;
    }



    ///--------------------finish for the downer and the hiding operation
    //double duty deselect the weapon and make it deactive. no longer visible with proper animation.
    public void Deselect()
    {

        // State is cleared at once so no input acts during the hide animation that DeselectWeapon
        // plays.
        _localCrossManager.ShowCrossHair(false);
        _aiming = false;
        _localFPSControl.isAiming = false;
        _localFPSControl._canVault = false;
        _localCameraAnimations._isFiring = false;
        _reloading = false;
        _weaponActive = false;
        StartCoroutine(DeselectWeapon());
    }

    IEnumerator DeselectWeapon()
    {
        _localWeaponAnimations.StopReload();
        StopCoroutine(ReloadMagzine());
        // The hide animation's length sets how long the switch to the next weapon takes.
        _localWeaponAnimations.PlayHideAnimation();
        yield return new WaitForSeconds(_localWeaponAnimations.GetHideTime());
        _localWeaponManager._ready = false;
        // After the hide animation this object is deactivated, then the manager brings up the
        // selected weapon, which may be this one again.
        DisableWeaponStatus(false);
        _localWeaponManager.EnableWeapon();
    }


    //----set the active status of the weapon object
    void DisableWeaponStatus(bool _status)
    {
        // Deactivating the object stops its Update and coroutines; OnEnable runs again when it is
        // reactivated.
        gameObject.SetActive(_status);
    }

    //----vaulting and checking for the climbing.
    public float GetVaultTime()
    {
        // Exposes the vault animation's length to callers.
        return _localWeaponAnimations.GetVaultTime();
    }

    public void PlayVaultAnimation()
    {
        // Blocks reload, fire and aim until the vault animation's length has passed.
        _nextVaultTime = _localWeaponAnimations.GetVaultTime() + Time.time;
        _localWeaponAnimations.PlayVaultAnimation();
    }


    ///---------------------------------Sniper configurations including the blood and scope effects------------------------------///
    ///

    public void playBloodEffect(Vector3 _hitPoint,Vector3 _bloodNormal)
    {
        // Picks a random blood prefab and turns its up axis to match the surface normal at the
        // hit.
        Instantiate(_bloodEffects[Random.Range(0, _bloodEffects.Length)], _hitPoint,
            Quaternion.FromToRotation(Vector3.up, _bloodNormal));
    }

    /// <summary>
    /// Disable the Abbreation for the knife as in the first perspective.
    /// </summary>
    void DisableAbbreationForKnife()
    {
        // On enabling the knife, the vignette alpha is set to zero and the field of view to the
        // resting 50, so nothing remains from aiming with another weapon.
        if(_weaponID==0)
        {
            _focusVignetteAndChromaticAbbreation.color = new Color(_focusVignetteAndChromaticAbbreation.color.r, _focusVignetteAndChromaticAbbreation.color.g,
                _focusVignetteAndChromaticAbbreation.color.b, 0f);
            _mainCamera.fieldOfView = 50f;
        }
    }
}
