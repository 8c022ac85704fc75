using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Yaw turns this body and pitch tilts only the camera. Both are averaged over recent frames before
/// they are applied.
/// </summary>
public class FPSMouseController : MonoBehaviour {

    [Header("General Control References")]
    [SerializeField]
    private FPSInputManager _localInputs;
    [SerializeField]
    private FPS_Control _localFPSControl;
    [SerializeField]
    private Transform _weaponCamera;

    // X,Y Rotation angles calculated by each axis senstivity
    // Xquaternion,Yquaternion are just initialization
    private float _rotationX;
    private float _rotationY;
    private Quaternion _xRotation;
    private Quaternion _yRotation;

    // Rotation of the Local Player's game object 
    private Quaternion _orignalRotationFPS;
    // Rotation of the Local Player's Camera game object
    private Quaternion _orignalRotationCamera;
    // Rotation of camera transform
    private Transform _cameraTransform;

    // Variables for holding minimum and maximum angle that a player is allowed to turn before hitting the wall
    private float _minX;
    private float _maxX;

    [Header("General Mouse Motion Settings")]
    // Players X-Axis Mouse Senstivty
    [Header("X-Axis Senstivity")]
    [SerializeField]
    private float _senstivityX_Axis = 4F;
    // Players Y-Axis Mouse Senstivity
    [Header("Y-Axis Senstivity")]
    [SerializeField]
    private float _senstivityY_Axis = 4F;
    // While aiming multiply current X-Axis by this amount
    [Header("X-Axis Senstivity Multiplier while aiming")]
    [SerializeField]
    private float _aimingSenstivityMultiplier_XAxis = 0.5F;
    // While aiming multiple current Y-Axis by this amount
    [Header("Y-Axis Senstivity Multiplier while aiming")]
    [SerializeField]
    private float _aimingSenstivityMultiplier_YAxis = 0.5F;
    // X-Angle on which limit starts (LookUp)
    [Header("Maximum Look Up Angle")]
    [Range(-360F, 360F)]
    public float _maximum_YAngle = 60F;
    // Y-Angle on which limit starts (LookDown)
    [Header("Minimum Look Down Angle")]
    [Range(-360F, 360F)]
    public float _minimum_YAngle = -60F;

    // Frame count needed to average out mouse movement
    [Header("Frame Count for averaging")]
    [SerializeField]
    private float _averageFrameCount = 10f;

    private List<float> _rotationArrayX = new List<float>();
    private List<float> _rotationArrayY = new List<float>();

    [SerializeField]
    private PlayerRotationClamper[] _clampedRotation = new PlayerRotationClamper[10];


	// Use this for initialization
	void Start () {
        // Stops physics from turning the body, so only the rotation set in Update decides where it
        // faces.
        _localFPSControl.localrigidbody.freezeRotation = true;

        // These are captured once. Each frame the rotation is rebuilt from them rather than added
        // to the current rotation.
        _orignalRotationFPS = this.transform.localRotation;
        _orignalRotationCamera = _localFPSControl._playerCamera.transform.localRotation;

        _cameraTransform = _localFPSControl._playerCamera.transform;

        // Needs an entry for every level index, or this throws on start.
        _minX = _clampedRotation[Gamemanager._currentLevel]._minValue;
        _maxX = _clampedRotation[Gamemanager._currentLevel]._maxValue;
	}

    void Update() {
        float _averageRotationX = 0f;

        // Calculates Rotation speed of X-axis from mouse movement
        _rotationX += _localInputs.MouseX * _senstivityX_Axis * (_localFPSControl.isAiming ? _aimingSenstivityMultiplier_XAxis : 1f);

        // Holds yaw within the level's turning limits so the player cannot turn past them.
        _rotationX = ClampAngle(_rotationX, _minX, _maxX);

        _rotationArrayX.Add(_rotationX);


        // One value is added per frame, so removing one keeps the list at the frame count and
        // drops the oldest.
        if (_rotationArrayX.Count > _averageFrameCount) {
            _rotationArrayX.RemoveAt(0);
        }

        foreach (float value in _rotationArrayX) {
            _averageRotationX += value;
        }

        // The mean over the last frames lags behind the raw angle, which smooths out jerky mouse
        // input.
        _averageRotationX /= _averageFrameCount;


        float _averageRotationY = 0f;

        // Calculates Rotation speed of Y-axis from mouse movement
        _rotationY += _localInputs.MouseY * _senstivityY_Axis * (_localFPSControl.isAiming ? _aimingSenstivityMultiplier_YAxis : 1f);

        _rotationY = ClampAngle(_rotationY, _minimum_YAngle, _maximum_YAngle);

        _rotationArrayY.Add(_rotationY);

        if (_rotationArrayY.Count > _averageFrameCount)
        {
            _rotationArrayY.RemoveAt(0);
        }
        foreach (float value in _rotationArrayY)
        {
            _averageRotationY += value;
        }

        // Pitch is averaged the same way as yaw. It is later applied around the left axis, so a
        // positive angle looks up.
        _averageRotationY /= _averageFrameCount;


        // Calculates new X rotation of game object
        _xRotation = Quaternion.AngleAxis(_averageRotationX, Vector3.up);

        // Calculates new Y rotation of transform
        _yRotation = Quaternion.AngleAxis(_averageRotationY, Vector3.left);

        // Set and save new rotation of each object
        // Game object by x-axis
        this.transform.localRotation = _orignalRotationFPS * _xRotation;

        // Camera object by y-Axis
        _cameraTransform.localRotation = _orignalRotationCamera * _yRotation;

        // Ensures Camera and Camera Weapon are always in sync
        _weaponCamera.transform.localRotation = _cameraTransform.localRotation;
        // Position is copied as well, so the weapon camera follows any camera movement and not
        // only its turn.
        _weaponCamera.transform.localPosition = _cameraTransform.localPosition;
    }

    /// <summary>
    /// Wraps once by 360 before clamping, so 370 becomes 10 and is then held within the given
    /// range.
    /// </summary>
    private float ClampAngle(float _currentAngle, float _minAngle, float _maxAngle) {
        
        if (_currentAngle > 360) {
            _currentAngle -= 360;
        }

        if (_currentAngle < -360) {
            _currentAngle += 360;
        }

        return Mathf.Clamp(_currentAngle, _minAngle, _maxAngle);
    }
}
