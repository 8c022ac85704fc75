using UnityEngine;

/// <summary>
/// 	This script represents mouse look for FPS games.
/// </summary>

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{

	public enum RotationAxes
		{
			MouseXAndY = 0,
			MouseX = 1,
			MouseY = 2
		}

	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -360f;
	public float maximumX = 360f;
	
	public float minimumY = -60f;
	public float maximumY = 60f;
	
	float rotationY = 0f;

	/// <summary>
	/// Updates the script.
	/// </summary>
	void Update()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
			// Yaw is read back from the current euler angle each frame and is unclamped, so
			// minimumX and maximumX have no effect here.
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			// Pitch is kept in its own field, because localEulerAngles returns wrapped 0 to 360
			// values that would break the clamp.
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			
			// Negating the pitch makes moving the mouse up tilt the view up.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}

	/// <summary>
	/// Start this script instance.
	/// </summary>
	void Start()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
}
