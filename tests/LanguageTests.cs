/*
 * Covers language switching, lookups by row, the server alert and loading screen, the age gate for
 * leaving the app, the store country menu and screen-shape adjustments. Tests that touch the
 * network first call Hosts, which points HttpClient.DefaultProxy at a StubServer. Dispose restores
 * the earlier proxy, disposes the server and unhooks the log listener hooked in the constructor.
 * xUnit builds a fresh instance for every test, so each test gets its own log and server.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : IDisposable
{
	/// <summary>
	/// Captured at construction so that Dispose can restore the proxy that was in place before
	/// Hosts replaced it.
	/// </summary>
	readonly IWebProxy proxy = HttpClient.DefaultProxy;
	StubServer server;
	string log = "";

	public LanguageTests()
	{
		Application.logMessageReceived += Keep;
	}

	void Keep(string text, string stack, LogType type)
	{
		log += text + "\n";
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Keep;
		HttpClient.DefaultProxy = proxy;
		server?.Dispose();
	}

	// The remote hosts answered from stubs/server, or refused by a closed port.
	void Hosts(bool served)
	{
		// Port 0 lets the listener choose a free port, and Start stores the real port before the
		// proxy URL is built from it.
		server = new StubServer(0, Path.Combine(Application.dataPath, "..", "stubs", "server"));
		server.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		// For the refused case the server is disposed after the proxy is set. Requests still go to
		// loopback through the proxy but find no listener there.
		if (!served)
			server.Dispose();
	}

	static void PackPage()
	{
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#1 ChangeState 11");
	}

	[Fact]
	public void SpanishReachesEveryTextAtOnce()
	{
		Game.Start();
		PackPage();
		// The English text contains a literal backslash-n sequence, and the Spanish text keeps it.
		Assert.Contains("Build /\\nRebuild", Game.Screen);

		// A single ChangeLanguage call must update the texts already on screen, without
		// re-entering the page.
		App.Run("LanguageController ChangeLanguage Spanish");
		foreach (string text in new[] { "Paquete 71201: Ghost Hunter", "Cazadora de Fantasmas", "AÑADIR A LA COLECCIÓN", "Construye /\\nReconstruye", "Añade un paquete de Ghostbusters para desbloquear" })
			Assert.Contains(text, Game.Screen);
		App.Run("MenuStates ChangeState 9");
		Assert.Contains("Title: \"MARCAS\"", Game.Screen);

		// An unknown language name leaves Spanish in place, which the Spanish poster and title
		// confirm.
		App.Run("LanguageController ChangeLanguage Klingon");
		App.Run("MenuStates ChangeState 22");
		Assert.Contains("[Release_Poster_Spanish]", Game.Screen);
		Assert.Contains("El Mago de Oz™", Game.Screen);
		// Key a switches the poster to English, and key s then brings Spanish text back.
		App.Run("key a");
		Assert.Contains("[Release_Poster_English]", Game.Screen);
		App.Run("key s");
		Assert.Contains("OLEADAS", Game.Screen);

		// Pressing buttons 0 and 1 together toggles DebugMenu, while pressing them one at a time
		// changes nothing.
		App.Run("mouse 0 1");
		Assert.Contains("DebugMenu", Game.Screen);
		App.Run("mouse 0");
		App.Run("mouse 1");
		Assert.Contains("DebugMenu", Game.Screen);
		App.Run("mouse 0 1");
		Assert.DoesNotContain("DebugMenu", Game.Screen);
	}

	[Fact]
	public void LookupsTakeTheirRow()
	{
		Game.Start();
		LanguageController lc = LanguageController.LC;
		// The character rows are replaced with known rows. English and the row names share one
		// array, and the Spanish entries sit at the same indexes.
		lc.rowNamesCharacter = lc.englishCharacter = new[] { "Robo", "Robo Pal", "Ninja Red" };
		lc.spanishCharacter = new[] { "Robot", "Robo Amigo", "Ninja Rojo" };
		// Before any switch, a brand lookup returns the English display name.
		Assert.Equal("Scooby-Doo!™", lc.GetBrandTranslation(EnumeratorHelp.EH.GetSeriesStringName(Series.ScoobyDoo)));

		App.Run("LanguageController ChangeLanguage Spanish");
		Assert.Equal("Quitar de la lista", lc.GetTranslation(Translation.RemoveFromWishlist_95));
		// Each lookup returns the Spanish entry of the row it matches: robo gives row 0, bo gives
		// row 1 and Red gives row 2.
		Assert.Equal("Robot", lc.GetCharacterTranslation("robo"));
		Assert.Equal("Robo Amigo", lc.GetCharacterTranslation("bo"));
		Assert.Equal("Ninja Rojo", lc.GetCharacterTranslation("Red"));
		Assert.Equal("Regreso al Futuro™", lc.GetBrandTranslation("Back To The Future"));
	}

	[Fact]
	public void ServedAlertFollowsTheLanguageAndLeavesThroughTheAgeGate()
	{
		Hosts(true);
		Game.Start();
		// The alert text is read from the stub server's files through the proxy.
		Assert.Contains("AlertFromServer: \"New figures are out now!\"", Game.Screen);

		App.Run("LanguageController ChangeLanguage Spanish");
		Assert.Contains("AlertFromServer: \"¡Ya hay figuras nuevas!\"", Game.Screen);
		// The alert link first goes through the LeavingApp gate. No URL opens until Continue,
		// which then opens the Spanish link.
		App.Run("AlertFromServer OpenWebsite");
		Assert.Equal(MenuState.LeavingApp, Game.State);
		Assert.Null(EngineHost.LastOpenedUrl);
		App.Run("LeavingApp Continue");
		Assert.Equal("https://shop.example/es/new", EngineHost.LastOpenedUrl);
		// Losing and then regaining focus after the link opens brings the app back to Home.
		App.Run("focus false");
		App.Run("focus true");
		Assert.Equal(MenuState.Home, Game.State);

		App.Run("MenuStates ChangeState 18");
		// With the hosts served, the loading screen shows its loading text and no no-connection
		// message.
		Assert.Contains("CARGANDO", Game.Screen);
		Assert.DoesNotContain("SIN CONEXIÓN", Game.Screen);
	}

	[Fact]
	public void WithoutHostsTheAlertStaysEmptyAndLoadingShowsNoConnection()
	{
		Hosts(false);
		Game.Start();
		Assert.Contains("www.error = ", log);
		Assert.DoesNotContain("AlertFromServer", Game.Screen);

		App.Run("MenuStates ChangeState 18");
		Assert.Contains("NO CONNECTION", Game.Screen);
		Assert.DoesNotContain("LOADING", Game.Screen);
	}

	[Fact]
	public void OldEnoughOpensAtOnceAndGoBackReturnsOnce()
	{
		Game.Start();
		// An age of 13 skips the gate and opens the URL at once.
		LeavingApp.LA.iPlayerAge = 13;
		LeavingApp.LA.GoToThisURL("https://shop.example/new");
		Assert.Equal("https://shop.example/new", EngineHost.LastOpenedUrl);
		App.Run("focus false");
		App.Run("focus true");
		Assert.Equal(MenuState.Home, Game.State);

		// The return to Home happens only once after a URL opens. A later focus cycle on Badges
		// stays on Badges, and an extra focus true does not leave Home.
		App.Run("MenuStates ChangeState 1");
		App.Run("focus false");
		App.Run("focus true");
		Assert.Equal(MenuState.Badges, Game.State);
		App.Run("MenuStates ChangeState 0");
		App.Run("focus false");
		App.Run("focus true");
		App.Run("focus true");
		Assert.Equal(MenuState.Home, Game.State);
	}

	[Fact]
	public void StoresMenuSetsTheCountryAndClosingResetsToUsa()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 13");
		Country? chosen = null;
		// The handler records each country the filter reports, so null means the event never
		// fired.
		ShowStores.SS.dOnFilterChanged += c => chosen = c;

		App.Run("ShowStores ToggleMenu");
		Assert.Contains("CountryMenu", Game.Screen);
		Assert.Null(chosen);
		// Choosing a country sets the label, fires the event and closes the menu.
		App.Run("ShowStores SetSeriesToShow Spain");
		Assert.Equal(Country.Spain, chosen);
		Assert.Contains("ShowStores: \"Spain\"", Game.Screen);
		Assert.DoesNotContain("CountryMenu", Game.Screen);

		// Opening and closing the menu without a choice fires the event with USA.
		App.Run("ShowStores ToggleMenu");
		App.Run("ShowStores ToggleMenu");
		Assert.Equal(Country.USA, chosen);
		Assert.DoesNotContain("CountryMenu", Game.Screen);
	}

	[Fact]
	public void ScreenShapesMoveTheAdjustedObjects()
	{
		Game.Start();
		PackPage();
		// Keys r and q place CircleBG on the pack page at y 265 and y 292 respectively.
		App.Run("key r");
		Assert.Contains("CircleBG: [menu_0] @(0.00, 265.00)", Game.Screen);
		App.Run("key q");
		Assert.Contains("CircleBG: [menu_0] @(0.00, 292.00)", Game.Screen);

		// At 1024x768 the list title moves to x -120 and the page cells are 265 high. WideArt
		// appears only once the aspect changes to 1920x1080.
		App.Run("aspect 1024 768");
		App.Run("MenuStates ChangeState 10");
		Assert.Contains("Title: \"FUN PACK\" @(-120.00, 0.00)", Game.Screen);
		Assert.Equal(265f, App.Find("Page(Clone)").GetComponent<GridLayoutGroup>().cellSize.y);
		App.Run("MenuStates ChangeState 0");
		Assert.DoesNotContain("WideArt", Game.Screen);
		App.Run("aspect 1920 1080");
		Assert.Contains("WideArt", Game.Screen);

		// After key e and the switch to Spanish, BottomMenu sits at (-16.25, -337.5) and its
		// second label's font size is 25.
		App.Run("key e");
		App.Run("LanguageController ChangeLanguage Spanish");
		GameObject bottom = App.Find("BottomMenu");
		Assert.Equal(new Vector2(-16.25f, -337.5f), ((RectTransform)bottom.transform).anchoredPosition);
		Assert.Equal(25f, bottom.GetComponent<BottomMenuText>().tmpObjects[1].fontSize, 3);
	}
}
