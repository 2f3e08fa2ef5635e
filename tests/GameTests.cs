using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the scene that example/ builds, with a PlayerPrefs file of its own.
static class Play
{
	public static string Prefs;

	public static void Start (string apiUrl = null, bool newPrefs = true)
	{
		if (newPrefs) {
			Prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
		}
		PlayerPrefs.Path = Prefs;
		Scene.Build (apiUrl, false);
	}

	// What the stand-ins print while the action runs.
	public static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}

public class GameTests
{
	static Objects O => Objects.Instance;

	[Fact]
	public void StartShowsOnlyTheMainScreen ()
	{
		Play.Start ();
		Assert.True (O.Main.activeInHierarchy);
		Assert.False (O.Options.activeInHierarchy);
		Assert.False (O.Game.activeInHierarchy);
	}
}
