using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its world in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app as `dotnet run --project example` does, on a fresh engine and an empty (or the
/// given) persistent path.
/// </summary>
public static class Game
{
	// No outside host: the app's remote hosts go to a closed local port unless a test serves them.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void NoOutsideHosts()
	{
		System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:1");
	}

	public static string Start(bool skipIntro = true, string persistentPath = null)
	{
		EngineHost.Reset();
		EngineHost.Quiet = true;
		Application.persistentDataPath = persistentPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		MovieController.bPlayedMovie = false;
		MovieController.bPlayedAudio = false;
		App.Start();
		if (skipIntro)
			App.Run("mouse 0");
		return Application.persistentDataPath;
	}

	public static string Screen
	{
		get { return App.Screen(); }
	}

	public static MenuState State
	{
		get { return MenuStates.MS.currentState; }
	}
}
