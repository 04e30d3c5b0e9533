/*
 * Tests the start-up flow: the intro movie and music, the switch to the home menu, and how
 * numbered state changes pick the active screen panel. Each test boots through Game.Start, then
 * drives the game with App.Run commands or EngineHost.Step. Results are read from Game.State and
 * from which panels are active.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	// The panels shown: each screen holder's panel that is on.
	static List<string> Panels()
	{
		// Assumes every root ending in "Screen" has at least one child, since GetChild(0) is
		// called on each. Names come back in root order, so matching a one-element array also
		// proves no other panel is on.
		return EngineHost.Roots.Where(r => r.name.EndsWith("Screen") && r.transform.GetChild(0).gameObject.activeSelf)
			.Select(r => r.transform.GetChild(0).name).ToList();
	}

	[Fact]
	public void IntroPlaysOnceThenMenusFollowTheState()
	{
		Game.Start(skipIntro: false);
		MMT.MobileMovieTexture movie = Object.FindObjectOfType<MMT.MobileMovieTexture>();
		App.Run("wait 1");
		Assert.True(movie.IsPlaying);
		Assert.Equal("intro_music", EngineHost.LastSound);
		Assert.Equal(new[] { "Intro" }, Panels());

		// One second plus these four make five, and by then the intro has handed over to Home.
		App.Run("wait 4");
		Assert.Equal(MenuState.Home, Game.State);
		Assert.Equal(new[] { "Home" }, Panels());

		MenuStates.MS.ChangeState(7);
		// The camera animation starts at once, but the panel only changes after a further wait, so
		// Home is still the only one shown.
		Assert.True(Camera.main.GetComponent<Animation>().IsPlaying("CameraDistort in"));
		Assert.Equal(new[] { "Home" }, Panels());
		App.Run("wait 1");
		Assert.Equal(new[] { "Explore_Packs" }, Panels());

		App.Run("PackNavigation SetPackType 0");
		Assert.Equal(new[] { "Packs_Starter" }, Panels());
		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(new[] { "Explore_Packs" }, Panels());
	}

	[Fact]
	public void ClickSkipsTheIntro()
	{
		Game.Start(skipIntro: false);
		MMT.MobileMovieTexture movie = Object.FindObjectOfType<MMT.MobileMovieTexture>();
		App.Run("mouse 0");

		Assert.False(movie.IsPlaying);
		Assert.Equal(new[] { "Home" }, Panels());
	}

	[Fact]
	public void ATapJustAfterTheIntroEndsByItselfKeepsTheNextScreen()
	{
		Game.Start(skipIntro: false);
		// Steps frame by frame until the intro ends by itself, so the state change and tap land
		// right after it.
		while (Game.State == MenuState.Intro)
			EngineHost.Step();
		MenuStates.MS.ChangeState(7);
		App.Run("mouse 0");

		Assert.Equal(MenuState.Explore_Packs, Game.State);
	}

	[Fact]
	public void ChangeStateMapsButtonNumbersAndIgnoresOthers()
	{
		Game.Start();
		// Numbers 0 to 23 map straight onto MenuState values, and the loop leaves the state at
		// (MenuState)23. The final check expects Intro after the out-of-range calls 24 and -1.
		for (int i = 0; i <= 23; i++)
		{
			MenuStates.MS.ChangeState(i);
			Assert.Equal((MenuState)i, Game.State);
		}
		MenuStates.MS.ChangeState(24);
		MenuStates.MS.ChangeState(-1);
		Assert.Equal(MenuState.Intro, Game.State);
	}

	[Fact]
	public void ListenersHearOfAStateOnlyWhenItIsExecuted()
	{
		Game.Start();
		MenuStates ms = MenuStates.MS;
		List<string> heard = new List<string>();
		ms.dOnChangeState += s => heard.Add("state " + s);
		ms.dOnLoadBefore += () => heard.Add("before");
		ms.dOnLoadAfter += () => heard.Add("after");

		// ChangeState alone fires only dOnLoadBefore. ExecuteStateChange then fires the state and
		// after listeners, and AfterLoad fires the after listener once more on its own.
		ms.ChangeState(MenuState.Badges);
		Assert.Equal(new[] { "before" }, heard);
		ms.ExecuteStateChange();
		Assert.Equal(new[] { "before", "state Badges", "after" }, heard);
		ms.AfterLoad();
		Assert.Equal(new[] { "before", "state Badges", "after", "after" }, heard);
	}

	[Fact]
	public void SubViewChangesNothingInTheScanLevel()
	{
		Game.Start();
		MenuStates.MS.ChangeState(10);
		Assert.Equal(MenuState.Packs_SubView, Game.State);

		App.Run("load Scan");
		// With the Scan level loaded, number 10 no longer opens Packs_SubView, and the state stays
		// Scan.
		MenuStates.MS.ChangeState(10);
		Assert.Equal(MenuState.Scan, Game.State);
	}
}
