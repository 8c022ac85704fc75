// Stand-in for NGUI, the interface package: labels, sprites, sliders, buttons and tweens hold their state;
// nothing is drawn. A slider's onChange and a tween's onFinished are called as NGUI calls them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISpriteData
{
	public string name;
}

public class UISprite : UIWidget
{
	public string spriteName;

	public UISpriteData GetAtlasSprite() { return new UISpriteData { name = spriteName }; }
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UISlider : MonoBehaviour
{
	float _value;
	public List<Action> onChange = new List<Action>();

	/// <summary>A new value calls every onChange callback.</summary>
	public float value
	{
		get { return _value; }
		set
		{
			if (_value == value)
				return;
			_value = value;
			foreach (Action callback in onChange.ToArray())
				callback();
		}
	}
}

/// <summary>Runs for duration seconds of unscaled time after PlayForward, then calls onFinished.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<Action> onFinished = new List<Action>();
	float _factor;
	bool _playing;

	public void ResetToBeginning() { _factor = 0f; }

	public void PlayForward()
	{
		_playing = true;
		enabled = true;
	}

	void Update()
	{
		if (!_playing)
			return;
		_factor += Time.unscaledDeltaTime / duration;
		if (_factor < 1f)
			return;
		_factor = 1f;
		_playing = false;
		foreach (Action callback in onFinished.ToArray())
			callback();
	}
}

public class TweenAlpha : UITweener { }

public class TweenRotation : UITweener { }
