using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host with its own PlayerPrefs file and reads what the game prints. The engine stand-in is
/// one static world, so the tests run one at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string _prefs = Path.GetTempFileName();
	readonly StringWriter _output = new StringWriter();
	readonly TextWriter _console = Console.Out;

	protected GameTest()
	{
		File.Delete(_prefs);
		Console.SetOut(_output);
	}

	/// <summary>Starts the host, or starts it again on the same saved preferences.</summary>
	protected void Start(bool keyboard = false)
	{
		Program.Start(_prefs, keyboard);
	}

	/// <summary>Starts in the main menu, picks the level through the map's saved choice and loads Gameplay.</summary>
	protected void StartLevel(int level, bool keyboard = false)
	{
		Start(keyboard);
		PlayerPrefs.SetInt("Current Level", level);
		Run("call MainMenu OnLoadLevel", "frames 62");
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute(command);
	}

	protected string Output { get { return _output.ToString(); } }

	protected static GameObject Find(string name) { return Program.Find(name); }

	protected static bool Active(string name) { return Find(name).activeInHierarchy; }

	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<UILabel>(name).text; }

	protected static T Private<T>(object target, string field) { return (T)Field(target, field).GetValue(target); }

	protected static void SetPrivate(object target, string field, object value) { Field(target, field).SetValue(target, value); }

	static FieldInfo Field(object target, string field)
	{
		return Scene.Field(target.GetType(), field) ?? throw new ArgumentException(field);
	}

	public void Dispose()
	{
		Console.SetOut(_console);
		File.Delete(_prefs);
		Assert.DoesNotContain("Error:", Output);
	}
}
