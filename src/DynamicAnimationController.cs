using UnityEngine;

/// <summary>
/// The pointer of the first-run store walkthrough: each OnPlayTween moves it to the next step, offset by
/// the given vector, and animationCompleted hides it.
/// </summary>
public class DynamicAnimationController : MonoBehaviour
{
	[HeaderAttribute("Walkthrough Pointer")]
	[SerializeField]
	private GameObject _pointer;
	[SerializeField]
	private Transform[] _steps;
	private int _currentStep = -1;

	public void OnPlayTween(Vector3 _offset)
	{
		if (_currentStep < _steps.Length - 1)
			_currentStep++;
		_pointer.SetActive(true);
		_pointer.transform.position = _steps[_currentStep].position + _offset;
	}

	public void animationCompleted()
	{
		_pointer.SetActive(false);
	}
}
