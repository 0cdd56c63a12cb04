using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as Program does, on empty preferences of its own, and plays it
/// with the player's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly string startLog;

	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "makeover-tests", Guid.NewGuid().ToString());
		Console.SetOut(output);
		Program.Start();
		startLog = output.ToString();
	}

	/// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
	protected string Play(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static Image ImageOf(string name) => Find(name).GetComponent<Image>();
	protected static string SpriteOf(string name) => ImageOf(name).sprite.name;
	protected static bool Shown(string name) => Find(name) != null && ImageOf(name).enabled;

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}
}
