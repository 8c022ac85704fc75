/*
 * Moves this object across the horizontal plane with one-finger drags and keeps it inside a circle
 * around _calculationCentralPosition. Touch movement sets a target; each frame the transform lerps
 * toward that target. Once it is beyond _circleRadius it instead drifts back toward the centre,
 * and the target is dropped. setTargetVector lets other code set the target directly.
 */
using UnityEngine;

public class CameraDragging : MonoBehaviour 
{
	[HeaderAttribute("Camera Motion Drag")]
	[SerializeField]
	private float _touchSenstivity=1.0f;
	[SerializeField]
	private float _dragDamping;
	[SerializeField]
	private Color _gizmoColor=Color.red;
	private Vector3 _targetPosition=Vector3.zero;
	[HeaderAttribute("Dragging Area")]
	[SerializeField]
	private Vector3 _calculationCentralPosition;
	[SerializeField]
	private float _circleRadius;
	[HeaderAttribute("Out of bounds Sprite")]
	private bool _screenTouched;
	private const float _clampBackSpeed=0.1f;
	public static CameraDragging _localInstance=null;

	void OnEnable()
	{
		_targetPosition=transform.position;
	}

	void Start()
	{
		_localInstance=this;
	}

	void Update()
	{
	    handleCameraDragging();
	}
	
	void handleCameraDragging()
	{
		if(Input.touchCount > 0)
		{
			Touch _touch=Input.GetTouch(0);
			switch(_touch.phase)
			{
				case TouchPhase.Began :
				  _screenTouched=true;
				break;
				case TouchPhase.Moved :
				  // Screen y maps to world -x and screen x maps to world z. Example: a delta of
				  // (10,5) at sensitivity 1 gives an offset of (-5,0,10).
				  _targetPosition=transform.position + new Vector3(-_touch.deltaPosition.y,0,_touch.deltaPosition.x) * _touchSenstivity;
				break;
				case TouchPhase.Ended:
				  _screenTouched=false;
				break;
			}
		}

		processDraggingVector();
	}

	void processDraggingVector()
	{
		// A position exactly on the radius still counts as in bounds.
		bool _distanceClamp=Vector3.Distance(_calculationCentralPosition,transform.position) > _circleRadius ? false : true;
		if(_distanceClamp)
		{
			// Lerp clamps its factor at 1, so a large damping or a long frame snaps straight to
			// the target.
			transform.position=Vector3.Lerp(transform.position,_targetPosition,Time.deltaTime * _dragDamping);
		}
		else
		{
			transform.position=Vector3.Lerp(transform.position,_calculationCentralPosition,Time.deltaTime * _clampBackSpeed);
			// Resetting the target stops the object from heading back to the old out-of-bounds
			// point once it re-enters the circle.
			_targetPosition=transform.position;
		}
	}

	public Vector3 setTargetVector
	{ set{ _targetPosition=value;} }
}
