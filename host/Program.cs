using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It loads "MainMenu", runs 60 frames, then takes one command a line from
/// standard input until it ends (see README).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int prefs = Array.IndexOf(args, "--prefs");
		Start(prefs >= 0 ? args[prefs + 1] : "game.prefs", Array.IndexOf(args, "--keyboard") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Execute(line);
		return 0;
	}

	public static void Start(string prefsFile, bool keyboardInput)
	{
		Engine.Reset();
		PlayerPrefs.FilePath = prefsFile;
		GameplayScene.KeyboardInput = keyboardInput;
		Engine.RegisterScene("MainMenu", MainMenuScene.Build);
		Engine.RegisterScene("Gameplay", GameplayScene.Build);
		Engine.LoadScene("MainMenu");
		Execute("frames 60");
	}

	/// <summary>An object of the current scene, active or not.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.Objects)
			if (go.name == name)
				return go;
		throw new ArgumentException("no object named " + name);
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = string.Join(" ", words, 1, words.Length - 1);
		string last = words[words.Length - 1];
		string allButLast = words.Length > 2 ? string.Join(" ", words, 1, words.Length - 2) : string.Empty;
		try
		{
			switch (words[0])
			{
				case "frames":
					for (int i = int.Parse(words[1]); i > 0; i--)
						Engine.Frame();
					Console.WriteLine("time " + Number(Time.time) + " s, time scale " + Number(Time.timeScale));
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					break;
				case "click":
					Input.Click(new Vector3(Parse(words[1]), Parse(words[2]), 0f));
					break;
				case "touch":
					Input.SetTouch(new Touch
					{
						phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1]),
						position = new Vector2(Parse(words[2]), Parse(words[3])), deltaPosition = new Vector2(Parse(words[4]), Parse(words[5]))
					});
					break;
				case "axis":
					Input.SetAxis(allButLast, Parse(last));
					break;
				case "slide":
					Find(allButLast).GetComponent<UISlider>().value = Parse(last);
					break;
				case "call":
					Call(words);
					break;
				case "show":
					Show(Find(rest));
					break;
				case "prefs":
					Console.Write(File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath) : "no saved preferences\n");
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>Sends the method to the object's behaviours, as a button does; the object's name may hold spaces.</summary>
	static void Call(string[] words)
	{
		int split = 2;
		while (split < words.Length - 1 && !Engine.Objects.Any(o => o.name == string.Join(" ", words, 1, split - 1)))
			split++;
		GameObject go = Find(string.Join(" ", words, 1, split - 1));
		string methodName = words[split];
		string argument = string.Join(" ", words, split + 1, words.Length - split - 1);
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo method = c.GetType().GetMethod(methodName);
			if (method == null)
				continue;
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = parameters.Length == 0 ? null : new[] { Convert(argument, parameters[0].ParameterType) };
			try
			{
				method.Invoke(c, values);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return;
		}
		Console.WriteLine(go.name + " has no " + methodName);
	}

	static object Convert(string argument, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse(type, argument);
		if (type == typeof(GameObject))
			return Find(argument);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(argument).GetComponent(type);
		return System.Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " active, under an inactive parent" : " inactive")
			+ (go.tag == "Untagged" ? string.Empty : ", tag " + go.tag) + ", position " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			Behaviour behaviour = c as Behaviour;
			string state = behaviour != null && !behaviour.enabled ? " (disabled)" : string.Empty;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is string || value is ValueType)
						state += " " + f.Name.Replace("k__BackingField", string.Empty).Trim('<', '>') + "=" + Text(value);
				}
			Console.WriteLine("  " + c.GetType().Name + state);
		}
	}

	static string Text(object value)
	{
		return value is float ? Number((float)value) : System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static string Number(float value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

	static float Parse(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
