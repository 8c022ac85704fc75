using UnityEngine;

/// <summary>
/// The kill-cam camera. In LookAt it turns toward the action bullet and, once TargetInterval seconds of
/// unscaled time have passed, hands over to the bullet's follow phase; in Follow it keeps behind the bullet.
/// </summary>
public class SmoothLookAt : MonoBehaviour
{
	[HeaderAttribute("Target")]
	[SerializeField]
	private ActionBullet _actionBullet;
	[HeaderAttribute("Camera Motion Settings")]
	[SerializeField]
	private float _damping = 6f;
	[SerializeField]
	private Vector3 _followOffset = new Vector3(0f, 0.2f, -1f);
	[HideInInspector]
	public ActionCamera _currentAction;
	[HideInInspector]
	public float TargetInterval;
	private float _calculatedInterval;

	public void resetCalculatedInterval()
	{
		_calculatedInterval = 0f;
	}

	void Update()
	{
		Transform _target = _actionBullet.transform;
		_calculatedInterval += Time.unscaledDeltaTime;
		if (_currentAction == ActionCamera.Follow)
			transform.position = Vector3.Lerp(transform.position, _target.position + _target.rotation * _followOffset, Time.unscaledDeltaTime * _damping);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_target.position - transform.position), Time.unscaledDeltaTime * _damping);

		if (_currentAction == ActionCamera.LookAt && _calculatedInterval >= TargetInterval)
			_actionBullet.BulletFollow();
	}
}
