/*
 * Tests video playback from the videos screen, pack pages, character choice and the gallery, as
 * well as screenshot layout and the how-to-play download. Each instance makes its own temp folder
 * holding a sample file and starts a StubServer serving it. It then points HttpClient.DefaultProxy
 * at that server, and Dispose puts the proxy back before stopping the server. Tests reach pack
 * pages through OpenPack, read listed objects with Shown, and check EngineHost.LastMovie for what
 * was played.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The app's remote hosts (alert, connection test, video download) are answered by a stub server.
public class VideoTests : IDisposable
{
	/// <summary>
	/// The Guid makes the folder unique to each test instance, so runs never share or overwrite
	/// each other's files.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "video-tests", Guid.NewGuid().ToString("N"));
	readonly StubServer server;
	/// <summary>
	/// Captured before the constructor replaces the process-wide proxy; without it, Dispose could
	/// not restore it and later tests would still go through the stub.
	/// </summary>
	readonly IWebProxy proxy = HttpClient.DefaultProxy;

	public VideoTests()
	{
		Directory.CreateDirectory(Path.Combine(folder, "videos"));
		File.WriteAllText(Path.Combine(folder, "videos", "sample.mp4"), "movie");
		server = new StubServer(0, folder);
		server.Start();
		// server.Port is read only after Start, and the proxy URL is built from it.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
	}

	public void Dispose()
	{
		HttpClient.DefaultProxy = proxy;
		server.Dispose();
	}

	/// <summary>
	/// Type 0 stops after SetPackType, on the starter page. Other types go on through state 10,
	/// then through the first Box clone into state 11.
	/// </summary>
	static void OpenPack(int type)
	{
		App.Run("PackNavigation SetPackType " + type);
		if (type == 0)
			return;
		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#1 ChangeState 11");
	}

	static string[] Shown(string name)
	{
		// Matches by prefix on trimmed lines, so "Character" catches Character0, Character1 and so
		// on.
		return Game.Screen.Split('\n').Where(l => l.Trim().StartsWith(name)).Select(l => l.Trim()).ToArray();
	}

	[Fact]
	public void AVideoPlaysFromTheVideosScreenAndTheAppComesBack()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 15");
		Assert.Equal(new[] { "VideoObject(Clone): [trailer]", "VideoObject(Clone): [behind_the_scenes]" }, Shown("VideoObject"));

		// "#2" picks the second clone, so the behind_the_scenes URL is played and the state stays
		// on Videos.
		App.Run("VideoObject(Clone)#2 PlayVideo");

		Assert.Equal("https://video.example/behind_the_scenes.mp4", EngineHost.LastMovie);
		Assert.Equal(MenuState.Videos, Game.State);
	}

	[Fact]
	public void BackFromTheLoadingScreenReturnsBeforeTheVideoEnds()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 15");
		App.Find("VideoObject(Clone)").SendMessage("PlayVideo");
		// After 0.3 seconds the loading screen is still up and the trailer has not started yet.
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(MenuState.LoadingVideo, Game.State);
		Assert.Contains("LoadingVideoScreen", Game.Screen);
		Assert.NotEqual("https://video.example/trailer.mp4", EngineHost.LastMovie);

		App.Run("BackButtonNavigation ChangeState");

		Assert.Equal(MenuState.Videos, Game.State);
		// Going back also clears menuToReturnTo to None.
		Assert.Equal(MenuState.None, LeavingApp.LA.menuToReturnTo);
	}

	[Fact]
	public void AThreeFigurePackPlaysItsFirstVideoAndReturnsToItsPage()
	{
		Game.Start();
		OpenPack(2);

		App.Run("PackPage WatchVideo");

		// Pack type 2 is number 71206, and its first video carries the suffix _0.
		Assert.Equal("https://video.example/71206_0.mp4", EngineHost.LastMovie);
		Assert.Equal(MenuState.Packs, Game.State);
	}

	[Fact]
	public void AFourFigurePackChoosesBetweenItsSecondAndThirdFigure()
	{
		Game.Start();
		OpenPack(3);

		App.Run("PackPage WatchVideo");

		Assert.Equal(MenuState.VideoChooseCharacter, Game.State);
		Assert.Equal(new[] { "Character0: [lab bot]", "Character1: [companion box]" }, Shown("Character"));
		VideoChooseCharacter vcc = VideoChooseCharacter.VCC;
		Assert.Equal(new[] { "Lab Bot", "Companion Box" }, vcc.characterSetOf2.Select(c => c.Name));
		Assert.False(BackButtonNavigation.BBN.bStarter);

		App.Run("VideoChooseCharacter ChooseCharacterSetOf2 1");
		// Index 1 of the set of two plays 71208_1, and the chooser stays open.
		Assert.Equal("https://video.example/71208_1.mp4", EngineHost.LastMovie);
		Assert.Equal(MenuState.VideoChooseCharacter, Game.State);

		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(MenuState.Packs, Game.State);
	}

	[Fact]
	public void TheStarterChoosesAmongThreeAndReturnsToTheStarterPage()
	{
		Game.Start();
		OpenPack(0);

		App.Run("PackPage WatchVideo");

		Assert.Equal(new[] { "Character0: [night ranger]", "Character1: [wild witch]", "Character2: [robo pal]" }, Shown("Character"));
		Assert.Equal(new[] { "Night Ranger", "Wild Witch", "Robo Pal" }, VideoChooseCharacter.VCC.characterSetOf3.Select(c => c.Name));

		App.Run("VideoChooseCharacter ChooseCharacterSetOf3 2");
		Assert.Equal("https://video.example/71170_2.mp4", EngineHost.LastMovie);

		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(MenuState.Packs_Starter, Game.State);
		Assert.False(BackButtonNavigation.BBN.bStarter);
		OpenPack(2);
		// After returning to the starter page, bStarter is off and OpenPack(2) reaches pack 71206
		// as usual.
		Assert.Equal("71206", PackNavigation.PN.currentPack.Number);
	}

	[Fact]
	public void TheGalleryShowsThePacksImagesOfTheChosenFolderSkippingGaps()
	{
		Game.Start();
		OpenPack(1);

		App.Run("PackPage ViewGallery");
		// Image 71201_1 is missing from this folder, so shot 2 takes the second slot at x 500, and
		// there is one dot per shot.
		Assert.Equal(new[] { "Shot(Clone): [71201_0] @(-500.00, 0.00)", "Shot(Clone): [71201_2] @(500.00, 0.00)" }, Shown("Shot"));
		Assert.Equal(2, Shown("Dot").Length);

		App.Run("BackButtonNavigation ChangeState");
		// BuildRebuild uses another folder, where images 0 and 1 both exist.
		App.Run("PackPage BuildRebuild");
		Assert.Equal(new[] { "[71201_0]", "[71201_1]" }, Shown("Shot").Select(s => s.Split(' ')[1]));

		App.Run("BackButtonNavigation ChangeState");
		// The next pack has no gallery images, so no shots are spawned.
		App.Run("PackNavigation SetCurrentPackByArrows 1");
		App.Run("PackPage ViewGallery");
		Assert.Empty(Shown("Shot"));

		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(MenuState.Packs, Game.State);
		OpenPack(2);
		Assert.Equal("71206", PackNavigation.PN.currentPack.Number);
	}

	[Fact]
	public void ScreenShotsFillRowsThenPagesAcrossTheList()
	{
		Game.Start();
		SpawnScreenShot spawner = (SpawnScreenShot)DisplayScreenShots.DSS.SP;
		// With two rows per page, sprites 0 and 1 fill the column at x -500 (y 100, then -100).
		// Sprite 2 starts the next column at x 500, y 100.
		spawner.numOfSpawnedObjectsPerPageY = 2;
		Sprite[] shots = Enumerable.Range(0, 3).Select(i => new Sprite("" + i)).ToArray();

		spawner.StartSpawn(shots.ToList());

		Vector2[] positions = spawner.goListOfObjects.Take(3).Select(g => ((RectTransform)g.transform).anchoredPosition).ToArray();
		Assert.Equal(new[] { new Vector2(-500f, 100f), new Vector2(-500f, -100f), new Vector2(500f, 100f) }, positions);
		Assert.Equal("2", spawner.goListOfObjects[2].GetComponent<Image>().sprite.name);
	}

	// The download runs on its own thread: real time passes until it has ended.
	static void OpenHowToPlayAndWaitForTheDownload()
	{
		App.Run("MenuStates ChangeState 6");
		DownloadVideo download = App.Find("DownloadProgress").GetComponent<DownloadVideo>();
		// Bounded at 500 polls of 20 ms, about ten seconds, and stops early once bDownloading
		// clears.
		for (int i = 0; i < 500 && download.bDownloading; i++)
		{
			System.Threading.Thread.Sleep(20);
			EngineHost.Step();
		}
	}

	[Fact]
	public void TheHowToPlayVideoDownloadsThenPlaysFromTheFile()
	{
		string path = Game.Start();

		OpenHowToPlayAndWaitForTheDownload();

		Assert.Equal("movie", File.ReadAllText(Path.Combine(path, "sample.mp4")));
		Assert.Equal("file://" + path + "/sample.mp4", EngineHost.LastMovie);
		Assert.NotEqual("", App.Find("DownloadProgress").GetComponent<Text>().text);
	}

	[Fact]
	public void AFailedDownloadIsNeitherSavedNorPlayed()
	{
		// Removing the served file makes the download fail.
		File.Delete(Path.Combine(folder, "videos", "sample.mp4"));
		string errors = "";
		// Keeps only warnings and errors; the test expects none, so a failed download must not log
		// any.
		Application.LogCallback keep = (text, stack, type) => { if (type != LogType.Log) errors += text; };
		Application.logMessageReceived += keep;
		string path = Game.Start();

		OpenHowToPlayAndWaitForTheDownload();
		Application.logMessageReceived -= keep;

		Assert.Equal("", errors);
		// The last movie stays the intro file, so nothing was played for the failed download.
		Assert.Equal("Intro.mp4", EngineHost.LastMovie);
		Assert.False(File.Exists(Path.Combine(path, "sample.mp4")));
	}
}
