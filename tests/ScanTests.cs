/*
 * Covers the scan scene. The scene loads about half a second after the request, and BadgeManager
 * survives the switch. Detecting a target opens the matching pack or starter page, once until
 * Reset. Other tests check which targets get the scan handler, the copying of dataset files from
 * streaming assets into persistent data, and character lookup by name. Most tests start the UI
 * scene and then run ChangeScene GoToScene, which ToScan bundles.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

public class ScanTests
{
	static ScanResults_Scan SRS => ScanResults_Scan.SRS;

	/// <summary>
	/// Returns the component of type T on the object with the given name; the handler checks below
	/// expect nothing where the component is absent.
	/// </summary>
	static T On<T>(string name) where T : Component => App.Find(name).GetComponent<T>();

	static void ToScan()
	{
		Game.Start();
		App.Run("ChangeScene GoToScene");
	}

	[Fact]
	public void ScanningABoxOpensItsPackThenUIComesBackAtHome()
	{
		Game.Start();
		App.Run("ChangeScene GoToScene");
		Assert.Equal("Scan", Application.loadedLevelName);
		Assert.Equal(MenuState.Scan, Game.State);
		Assert.Contains("Point the camera at a pack box", Game.Screen);

		// Seeing the box target opens its pack page, shows the spheres, turns off the AR camera,
		// gives the UI camera a solid background and completes the Scan badge.
		App.Run("see Ghost_Hunter-top");
		Assert.Equal(MenuState.Packs, Game.State);
		Assert.Contains("\"A hunter and her car.\"", Game.Screen);
		Assert.True(TargetFound.TF.goSpheres.activeSelf);
		Assert.False(SRS.ARCamera.enabled);
		Assert.Equal(CameraClearFlags.SolidColor, SRS.UICamera.clearFlags);
		Assert.True(Object.FindObjectOfType<Vignetting>().enabled);
		Assert.True(BadgeManager.BM.badges.Single(b => b.badgeType == BadgeType.Scan).bCompleted);

		// While a scanned pack is showing, state 10 does not leave Packs.
		App.Run("MenuStates ChangeState 10");
		Assert.Equal(MenuState.Packs, Game.State);
		App.Run("lose Ghost_Hunter-top");
		Assert.False(TargetFound.TF.goSpheres.activeSelf);

		// Going back loads UI at Home with no Movie object, and there is exactly one BadgeManager
		// root, so the kept manager is not duplicated.
		App.Run("ChangeScene GoToScene");
		Assert.Equal("UI", Application.loadedLevelName);
		Assert.Equal(MenuState.Home, Game.State);
		Assert.Null(App.Find("Movie"));
		Assert.Single(EngineHost.Roots, g => g.name == "BadgeManager");
	}

	[Fact]
	public void SceneLoadsHalfASecondLaterKeepingBadgesAndTheBoxPlaysAQuarterAfter()
	{
		Game.Start();
		BadgeManager bm = BadgeManager.BM;
		// The load is delayed: the UI scene is still loaded at 0.46 s and the scan scene is loaded
		// by 0.52 s.
		Object.FindObjectOfType<ChangeScene>().GoToScene();
		EngineHost.RunSeconds(0.46f);
		Assert.Equal("UI", Application.loadedLevelName);
		EngineHost.RunSeconds(0.06f);
		Assert.Equal("Scan", Application.loadedLevelName);
		// After the load, BadgeManager.BM is the same object, and it has not been destroyed.
		Assert.Same(bm, BadgeManager.BM);
		Assert.True(bm);

		// The scan box is hidden when the scene loads, and 0.3 s later it is shown and its
		// animation is playing.
		Assert.False(SRS.goScanBox.activeSelf);
		EngineHost.RunSeconds(0.3f);
		Assert.True(SRS.goScanBox.activeSelf);
		Assert.True(SRS.boxAnim.isPlaying);
	}

	[Fact]
	public void OnlyTheFirstDetectionCountsUntilReset()
	{
		ToScan();
		// A second target seen before Reset is ignored, so the pack stays the same and scanAmount
		// stays at 1.
		App.Run("see Ghost_Hunter-top");
		App.Run("see Portal_Lab-top");
		Assert.Equal("Ghost Hunter", SRS.packInfo.myPack.CharacterName);
		Assert.Equal(1, BadgeManager.BM.scanAmount);

		// Reset and one second of frames return to Scan with the AR camera on and the UI camera
		// clearing nothing. The next detection is then accepted and counts as scan 2.
		SRS.Reset();
		EngineHost.RunSeconds(1f);
		Assert.Equal(MenuState.Scan, Game.State);
		Assert.True(SRS.ARCamera.enabled);
		Assert.Equal(CameraClearFlags.Nothing, SRS.UICamera.clearFlags);
		App.Run("see Portal_Lab-top");
		Assert.Equal("Portal Lab", SRS.packInfo.myPack.CharacterName);
		Assert.Equal(2, BadgeManager.BM.scanAmount);
	}

	[Fact]
	public void AStarterBoxOpensTheStarterPageAndLeavesThePackPageAlone()
	{
		ToScan();
		Product before = SRS.packInfo.myPack;
		// A starter box opens Packs_Starter and leaves packInfo's pack unchanged.
		App.Run("see Star_Captain-top");
		Assert.Equal(MenuState.Packs_Starter, Game.State);
		Assert.Contains("\"STARTER PACK\"", Game.Screen);
		Assert.Same(before, SRS.packInfo.myPack);
		Assert.True(TargetFound.TF.goSpheres.activeSelf);
	}

	[Fact]
	public void OnlyADatasetsOwnTargetsGetItsHandlerAndShowContent()
	{
		ToScan();
		// Only targets of the scan dataset get MyTrackableEventHandler_Scan. Stray_Box-top and
		// Figure_Card do not get it, and seeing Stray_Box-top does not leave Scan.
		Assert.NotNull(On<MyTrackableEventHandler_Scan>("Ghost_Hunter-top"));
		Assert.Null(On<MyTrackableEventHandler>("Ghost_Hunter-top"));
		Assert.Null(On<MyTrackableEventHandler_Scan>("Stray_Box-top"));
		Assert.Null(On<MyTrackableEventHandler_Scan>("Figure_Card"));
		App.Run("see Stray_Box-top");
		Assert.Equal(MenuState.Scan, Game.State);

		Renderer renderer = On<Renderer>("Figure");
		Collider collider = On<Collider>("Figure");
		// The renderer and collider on Figure follow Figure_Card being lost and seen, with no
		// change of menu state.
		App.Run("lose Figure_Card");
		Assert.False(renderer.enabled || collider.enabled);
		App.Run("see Figure_Card");
		Assert.True(renderer.enabled && collider.enabled);
		Assert.Equal(MenuState.Scan, Game.State);
	}

	/// <summary>
	/// Runs the action with streamingAssetsPath set and logs each message as its type followed by
	/// the text. The finally block unhooks the listener and resets the path even if the action
	/// throws.
	/// </summary>
	static List<string> Logs(string streaming, System.Action run)
	{
		List<string> logs = new List<string>();
		Application.LogCallback log = (c, s, t) => logs.Add(t + " " + c);
		Application.logMessageReceived += log;
		Application.streamingAssetsPath = streaming;
		try { run(); }
		finally { Application.logMessageReceived -= log; Application.streamingAssetsPath = null; }
		return logs;
	}

	[Fact]
	public void DatasetFilesAreCopiedToPersistentDataAndAMissingDatasetIsAnError()
	{
		string streaming = Path.Combine(Path.GetTempPath(), "scan-tests", System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(streaming, "QCAR"));
		// With an empty QCAR folder, the Packs dataset is reported as an error and two files are
		// logged as not found. Each file name follows the 16-character prefix "Log didn't find ".
		List<string> logs = Logs(streaming, ToScan);
		Assert.Contains("Error Data set Packs does not exist.", logs);
		string[] names = logs.Where(l => l.StartsWith("Log didn't find ")).Select(l => l.Substring(16)).ToArray();
		Assert.Equal(2, names.Length);

		// Each missing file is written with its own name as content, so the copy can be checked
		// later.
		foreach (string name in names)
			File.WriteAllText(Path.Combine(streaming, "QCAR", name), name);
		// The two dataset XML files are taken from the app's own StreamingAssets.
		foreach (string data in new[] { "Packs.xml", "Figures.xml" })
			File.Copy(Path.Combine(Application.dataPath, "StreamingAssets", "QCAR", data), Path.Combine(streaming, "QCAR", data));
		logs = Logs(streaming, ToScan);
		// The second run logs no error and nothing missing. Each file in persistentDataPath holds
		// its own name, which shows it was copied from the streaming folder.
		Assert.DoesNotContain(logs, l => l.StartsWith("Error") || l.Contains("didn't find"));
		foreach (string name in names)
			Assert.Equal(name, File.ReadAllText(Path.Combine(Application.persistentDataPath, name)));
		Directory.Delete(streaming, true);
	}

	[Fact]
	public void TheCharacterObjectGoesBackToHomeAndCharactersMatchByNameLastWins()
	{
		Game.Start();
		// From state 5, the character object's scene button returns to Home and leaves no Movie
		// object.
		App.Run("MenuStates ChangeState 5");
		App.Run("CharacterObject GoToCharacterScene");
		Assert.Equal(MenuState.Home, Game.State);
		Assert.Null(App.Find("Movie"));

		CharacterManager cm = CharacterManager.CM;
		// GetCharacter matches the whole name and ignores case, so a longer name gets null.
		Assert.Equal("Ghost Hunter", cm.GetCharacter("gHOST hunter").Name);
		Assert.Null(cm.GetCharacter("Ghost Hunters"));
		// With a second matching entry appended, GetCharacter returns that later entry, so
		// duplicate names resolve to the last one.
		Character later = new Character { Name = "GHOST HUNTER" };
		cm.characters = cm.characters.Append(later).ToArray();
		Assert.Same(later, cm.GetCharacter("Ghost Hunter"));
	}
}
