using UnityEngine;

/// <summary>
/// The crosshair, one sprite per CrossHairs type. While this component is disabled the crosshair stays
/// hidden.
/// </summary>
public class FPSUI : MonoBehaviour
{
	[HeaderAttribute("Cross Hair Sprites")]
	[SerializeField]
	private UISprite[] _crossHairs;
	private CrossHairs _currentType;

	void OnDisable()
	{
		ShowCrossHair(false);
	}

	public void ShowCrossHair(bool _show)
	{
		for (int _index = 0; _index < _crossHairs.Length; _index++)
			_crossHairs[_index].enabled = _show && enabled && _index == (int)_currentType;
	}

	public void SetCrossHairType(CrossHairs _type)
	{
		_currentType = _type;
	}

	public void SetCrossHairColor(Color _color)
	{
		_crossHairs[(int)_currentType].color = _color;
	}

	public void SetCrossSpread(float _spread)
	{
		_crossHairs[(int)_currentType].transform.localScale = Vector3.one * (1f + _spread);
	}
}
