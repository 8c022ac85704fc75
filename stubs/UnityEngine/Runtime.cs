// Stand-in for the Unity engine's runtime services: Time, Input (set by the host for the next frame),
// Screen, Application, Debug, PlayerPrefs (kept in a file) and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// The host writes Input between frames, BeginFrame makes it current and EndFrame clears it,
	/// while Engine sets Time. Screen, Application and the attributes return fixed values, log, or
	/// do nothing.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode { None, C, R, Space, Escape, LeftShift, Mouse0, Mouse1 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
		static HashSet<KeyCode> _nextKeys = new HashSet<KeyCode>(), _keys = new HashSet<KeyCode>();
		static Touch? _nextTouch, _touch;
		static bool _nextClick, _click;
		static Vector3 _nextMousePosition;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return _touch.HasValue ? 1 : 0; } }

		public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key); }
		/// <summary>
		/// True only in the frame the key was pressed, the same as GetKeyDown, unlike Unity, where
		/// GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return _keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && _click; }
		public static Touch GetTouch(int index) { return _touch.Value; }

		public static float GetAxis(string axisName)
		{
			float value;
			return _axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		/// <summary>The key is down in the next frame only.</summary>
		public static void PressKey(KeyCode key) { _nextKeys.Add(key); }

		/// <summary>Mouse button 0 goes down at the screen point in the next frame.</summary>
		public static void Click(Vector3 screenPoint)
		{
			_nextClick = true;
			_nextMousePosition = screenPoint;
			_nextKeys.Add(KeyCode.Mouse0);
		}

		public static void SetTouch(Touch touch) { _nextTouch = touch; }

		/// <summary>The axis keeps the value until it is set again.</summary>
		public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

		internal static void BeginFrame()
		{
			_keys = _nextKeys;
			_nextKeys = new HashSet<KeyCode>();
			_touch = _nextTouch;
			_click = _nextClick;
			if (_click)
				mousePosition = _nextMousePosition;
			_nextTouch = null;
			_nextClick = false;
		}

		internal static void EndFrame()
		{
			_keys.Clear();
			_touch = null;
			_click = false;
		}

		internal static void Reset()
		{
			EndFrame();
			BeginFrame();
			_axes.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed size, unlike Unity, where Screen.width and height follow the window.
		/// </summary>
		public const int width = 1920;
		public const int height = 1080;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool isEditor { get { return false; } }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>The game's save data, written to FilePath whenever it changes.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> _values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string _filePath;

		public static string FilePath
		{
			get { return _filePath; }
			set
			{
				_filePath = value;
				_values.Clear();
				if (!File.Exists(value))
					return;
				foreach (string line in File.ReadAllLines(value))
				{
					string[] parts = line.Split('\t');
					_values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
						: parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void Save()
		{
			if (_filePath == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in _values)
				lines.Add((pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + pair.Key + "\t"
					+ Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(_filePath, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return _values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value)
		{
			// Each change is written to the file at once, unlike Unity, which writes on Save or on
			// quit.
			_values[key] = value;
			Save();
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
