using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class FPSInputManager : MonoBehaviour {
	[Header("Player Key")]
	[SerializeField] private KeyCode _crouchingKey = KeyCode.C;
	[SerializeField] private KeyCode _jumpingKey = KeyCode.Space;
	[SerializeField] private KeyCode _runningKey = KeyCode.LeftShift;
	[SerializeField] private KeyCode _shootingKey = KeyCode.Mouse0;
	[SerializeField] private KeyCode _aimingKey = KeyCode.Mouse1;
	[SerializeField] private KeyCode _reloadKey = KeyCode.R;
	
	//*************************
	//*******************variables for our mouse inputs
	
	/// Our touch delta input.
	private Vector2 _deltaTouch = Vector2.zero;
	[Header("Input Mode")]
	[SerializeField] private InputMode _fpsInputMode;
	//for our touch
	[Header("Touch Output Senstivity")]
	[SerializeField,Range(0,1)]private float _touchSenstivity;
	[SerializeField, Range(0,1)] private float _touchAreaInPercentage;
	private bool _aiming, _shot ,_reload ,_run ,_touch , _touchAreaClicked , _nativeAiming;
	private Rect _touchRect;
	//*************************
	
	private void OnEnable()
	{
		// On enable, the slider value replaces whatever sensitivity is set in the inspector.
		_touchSenstivity = Gamemanager._gameManagerInstance._touchSenstivitySlider.value;
		setTouchRect ();

	}
	
	
	private void setTouchRect()
	{
		// This builds a centred, full-height strip. For example, a width of 1920 at 0.5 gives x =
		// 480 and a strip width of 960. The strip is only rebuilt on enable.
		float xPosition = Screen.width/2f - Screen.width * _touchAreaInPercentage/2;
		_touchRect = new Rect (new Vector2 (xPosition, 0), new Vector2 (Screen.width * _touchAreaInPercentage, Screen.height));
	}

	/// This method returns the movement input.
	public Vector2 GetMovementInput()
	{
		Vector2 _movementInput;
		
		if (_fpsInputMode == InputMode.Keyboard) 
		{
			_movementInput = new Vector2{x = Input.GetAxis ("Horizontal"), y=Input.GetAxis("Vertical")};
		} 
		else 
		{
			_movementInput = new Vector2{x = CrossPlatformInputManager.GetAxis ("Horizontal"), y=CrossPlatformInputManager.GetAxis("Vertical")};
		}
		return _movementInput;       
	}
	
	/// This method tells us whether or not the player is trying to run.
	public bool isRunning
	{
		get{ return _fpsInputMode == InputMode.Keyboard? Input.GetKey(_runningKey) : _run;}
	}
	
	/// This method tells us whether or not the player is in crouch mode.
	public bool isCrouching
	{
		// Crouch and jump read the keyboard in every input mode.
		get{ return Input.GetKeyDown(_crouchingKey);}
	}
	
	/// This method tells us whether or not the player is trying to jump.
	public bool isJumping
	{
		get{ return Input.GetKeyDown(_jumpingKey);}
	}
	
	/// This method returns the mouseX input.
	public float MouseX
	{
		get
		{
			return _fpsInputMode == InputMode.Keyboard? Input.GetAxis("Mouse X") : _deltaTouch.x;
		}
	}
	
	/// This method returns the mouseY input.
	public float MouseY
	{
		get
		{
			return _fpsInputMode == InputMode.Keyboard? Input.GetAxis("Mouse Y") : _deltaTouch.y;
		}
	}
	
	// "nativeAiming": this variable is used to know when we automatically need to enter into a aiming state, for example when switching weapons while already
	// using the aiming state. This variable is also used to know if we're using a sniper rifle with scope capability.
	
	
	
	/// This method is called to know when a gun is automatically shooting.
	public bool IsShootingAuto
	{
		get { return false;}
	}
	
	/// This method is responsible for knowing when to shoot with a single fire gun.
	public bool IsShootingNormal
	{
		// In keyboard mode, the value is true only in the frame the key goes down. In touch mode,
		// _shot stays true until it is cleared.
		get{return _fpsInputMode == InputMode.Keyboard? Input.GetKeyDown(_shootingKey) : _shot;}
		set{_shot = value;}
	}
	
	/// This method reloads the current weapon.
	public bool IsReloaded
	{
		get{ return _fpsInputMode == InputMode.Keyboard? Input.GetKeyDown(_reloadKey) : _reload;}
		set {_reload = value;}
	}
	
	/// This method determines whetehr the player wants to enter aiming state.
	public bool IsAiming
	{	
		get{ return _fpsInputMode == InputMode.Keyboard? Input.GetKeyDown(_aimingKey) : _aiming;}
		set{_aiming = value;}
	}
	

//	We're using a native aiming approach. if the native aiming is set to true and _aiming is called , it changes back to false. This is to ensure that
//	 when we switch between weapons, our weapon stays in its previous state, e.g, if it was aiming, it stays that way, or vice versa. This also gives 
//	 us the sniper camera functionality which when we're currently using a sniper and our native aiming is called , it creates a zoom sniper view effect.

//	 this codition is put here to prevent conflict between the wepaon switching
	public void OnAiming()
	{
		this._aiming = true;
		// Each call flips native aiming, so paired calls enter and leave the scope.
		_nativeAiming = _nativeAiming ? false : true;
	}
	
	
	//Shooting method for button down
	public void OnShootingDown()
	{
		this._shot = true;
	}
	
	//shooting method for button up
	public void OnShootingUp()
	{
		this._shot = false;
	}
	
	//shooting method for button down
	public void OnShot()
	{
		if (!_nativeAiming) 
		{
			// While not scoped, the shoot button opens the scope at 0.2 instead of firing.
			FPSSniperManager._sniperManager.setSniperScopeValue = 0.2f;		
		} 
		else 
		{
			this._shot = true;
		}
		
		
	}
	
	//method for reload button
	public void OnReload()
	{
		this._reload = true;
	}
	
	//method for run button
	public void OnRun()
	{	
		this._run = _run? false : true;
	}
	
	//method for button down during touch platforms like android or IPhone
	public void OnTouchDown()
	{
		_touch = true;
		
		
	}
	
	//Method for button up for touch platforms like iphone and android
	public void OnTouchUp()
	{
		_touch = false;
	}
	
	//this method is called to make sure that after a reload the nativeAiming is set to false
	
	/// Resets all aiming inputs once reloading is done.
	public void ResetVariablesOnReloading()
	{
		this._nativeAiming = false;
		FPSSniperManager._sniperManager.setSniperScopeValue = 0f;
		return;
	}
	
	/// This method is called to set the sniper scope functionality and zoom.
	public void SniperScopeManager(UISlider _localSlider)
	{
		if (!_nativeAiming && (_localSlider.value > 0)) 
		{
			OnAiming ();
			FPSAudioManager._fpsAudioManager.PlayLoopingClip (FPSSniperManager._sniperManager.getBreathingClip, 0.8f);
			
			// The OnAiming call just above has set _nativeAiming to true, so this recursive call
			// skips the block above and runs only once.
			SniperScopeManager (_localSlider);
			return;
		}
		
		
		
		// These are exact float comparisons, so the slider must produce exactly these steps. For
		// example, 0.6 selects level 3.
		if (_localSlider.value == 0.2f) 
		{
			FPSSniperManager._sniperManager.SniperScope (1, 1, 5);
		} 
		else if (_localSlider.value == 0.4f) 
		{
			FPSSniperManager._sniperManager.SniperScope(2,1,5);
		}
		else if (_localSlider.value == 0.6f)
		{
			FPSSniperManager._sniperManager.SniperScope(3,1,5);
		}
		else if (_localSlider.value == 0.8f)
		{
			FPSSniperManager._sniperManager.SniperScope(4,1,5);
		}
		else if (_localSlider.value == 1.0f)
		{
			FPSSniperManager._sniperManager.SniperScope(5,1,5);
		}
		else if (_nativeAiming) {
			OnAiming ();
			FPSAudioManager._fpsAudioManager.StopLoopingSound ();
		}
		
		// The displayed level is five times the slider value. For example, 0.6 shows 3.
		FPSSniperManager._sniperManager.SetSniperScopeLevelText (_localSlider.value * 5);
	}
	
	public void OnDragStarted()
	{
		_deltaTouch = Vector2.zero;
	}
	
	public void OnDragEnded()
	{
		_deltaTouch = Vector2.zero;
	}
	
	//method to calculate the touch inputs when using a touch device, for example iphone or android
	private void Update () 
	{
		
		
		// Only the first touch steers the view. A first touch outside the strip zeroes the look
		// delta.
		if (Input.touchCount > 0) 
		{
			Touch _localtouch = Input.GetTouch (0);
			
			//check if our first touch input is within our touch area rect
			if (!_touchRect.Contains (_localtouch.position)) 
			{
				_deltaTouch = Vector2.zero;
				return;
			}
			
			switch (_localtouch.phase) 
			{
			case TouchPhase.Began:
				
				_deltaTouch = Vector3.zero;
				break;
				
			case TouchPhase.Moved:
				// deltaPosition is the pixel movement since the last frame, scaled by a
				// sensitivity between 0 and 1.
				_deltaTouch = _localtouch.deltaPosition * _touchSenstivity;
				break;
				
			case TouchPhase.Stationary:
				_deltaTouch = Vector3.zero;
				break;
				
			case TouchPhase.Ended:
				_deltaTouch = Vector3.zero;
				break;
			
		}
		}
	}
	
	public void OnSenstivityValueChanged()
	{
		_touchSenstivity = Gamemanager._gameManagerInstance._touchSenstivitySlider.value;
		// Any code that reads this setting back must use the exact key "Gameplay Senstivity",
		// spelling included.
		PlayerPrefs.SetFloat ("Gameplay Senstivity", _touchSenstivity);
	}
}
