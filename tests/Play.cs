using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine on the Menu scene, with the player log kept.</summary>
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		Console.SetError(log);
		Console.SetOut(TextWriter.Null);
		Scenes.Register();
		Program.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
	protected static bool Locked(string name) => !Find(name).GetComponent<Button>().interactable;

	/// <summary>From a fresh start to the song's loading screen, then a tap into the Game scene.</summary>
	protected static void StartSong(int song)
	{
		Run("click start", "wait 0.2", "click Main", "wait 1", "click lagu" + song, "wait 1", "wait 2", "tap");
		Assert.NotNull(Find("game"));
	}
}
