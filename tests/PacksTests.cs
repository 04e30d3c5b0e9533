/*
 * Walks through the pack browsing screens: the fun pack list and its pack page, and the brand
 * tiles. It also covers Spawner's paging with dots and arrows, and PackNavigation's arrow
 * stepping, which finds the current pack by number. Finally it checks the swipe on the pack page,
 * which slides the page parts away and brings them back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PacksTests
{
	/// <summary>
	/// Counts literal occurrences in the screen dump; Regex.Escape keeps parentheses and brackets
	/// literal, so "Box(Clone): [" matches once per box shown.
	/// </summary>
	static int Count(string what)
	{
		return Regex.Matches(Game.Screen, Regex.Escape(what)).Count;
	}

	static string[] Numbers(IList<Product> packs)
	{
		return packs.Select(p => p.Number).ToArray();
	}

	/// <summary>
	/// Returns the first Spawner on the named panel or any of its children.
	/// </summary>
	static Spawner List(string panel)
	{
		return App.Find(panel).GetComponentInChildren<Spawner>();
	}

	static Vector2 At(Component c)
	{
		return ((RectTransform)c.transform).anchoredPosition;
	}

	[Fact]
	public void FunPacksOpenAPackPageThatStepsThroughTheList()
	{
		Game.Start();
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");

		// Pack type 1 with state 10 opens the fun pack list, which shows four boxes and two page
		// dots.
		Assert.Equal(MenuState.Packs_SubView, Game.State);
		Assert.Contains("Title: \"FUN PACK\"", Game.Screen);
		Assert.Equal(4, Count("Box(Clone): ["));
		Assert.Equal(2, Count("Dot(Clone)"));

		// Box #2 opens its pack page with a green FUN PACK title and that pack's logo and figures.
		App.Run("Box(Clone)#2 ChangeState 11");
		PackNavigation pn = PackNavigation.PN;
		Assert.Equal(MenuState.Packs, Game.State);
		Assert.Equal("FUN PACK", pn.tName.text);
		Assert.Equal(ColorManager.CM.greenColor, pn.tName.color);
		Assert.Contains("PackLogo: [Ninjago]", Game.Screen);
		Assert.Contains("Figure2_1: [dragon bike]", Game.Screen);
		Assert.Contains("Name2_1: \"Dragon Bike\"", Game.Screen);

		// A drag of -300 moves on to the next pack in the list, and the description updates with
		// it.
		App.Run("drag -300");
		Assert.Equal("71203", pn.currentPack.Number);
		Assert.Contains("Description: \"A robot and its cart.\"", Game.Screen);

		// Two backs are needed: the pack page goes back to the list, and the list goes back to
		// Explore_Packs.
		App.Run("BackButtonNavigation ChangeState");
		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(MenuState.Explore_Packs, Game.State);
	}

	[Fact]
	public void BrandTilesOpenTheirPacksAndBackReturnsToBrands()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 9");
		App.Run("PageScroll NextPage");
		App.Run("PageScroll NextPage");
		Assert.Contains("Title: \"BRANDS\"", Game.Screen);
		// Fourteen brand tiles appear in the dump once the last page has been reached.
		Assert.Equal(14, Count("SeriesObject(Clone): ["));

		// Tile #5 opens that brand's list, which holds the two packs asserted by number.
		App.Run("SeriesObject(Clone)#5 ChangeState 10");
		Assert.Contains("Title: \"GHOSTBUSTERS\"", Game.Screen);
		Assert.Equal(new[] { "71201", "71206" }, Numbers(PackNavigation.PN.currentPackList));

		App.Run("BackButtonNavigation ChangeState");
		Assert.Equal(MenuState.Packs_Brand, Game.State);
	}

	[Fact]
	public void SpawnerPagesTheListAndArrowsStartOverOnANewList()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 9");
		Spawner brands = List("Packs_Brand");
		// Three pages give normalized scroll positions of 0, 0.5 and 1, and the first unused slot
		// holds 2.
		Assert.Equal(3f, brands.pages);
		Assert.Equal(new[] { 0f, 0.5f, 1f, 2f }, brands.pagePositions.Take(4).Select(p => p.x));
		Assert.Equal(3, Count("Dot(Clone)"));

		App.Run("PageScroll NextPage");
		App.Run("PageScroll NextPage");
		PageScroll arrows = App.Find("PageScroll").GetComponent<PageScroll>();
		// Two NextPage steps bring the scroll to 1, the last page.
		Assert.Equal(1f, arrows.scroll.horizontalNormalizedPosition);

		// The list opened from the first tile gets 0 pages, 2 in its first slot and no dots.
		App.Run("SeriesObject(Clone) ChangeState 10");
		Spawner packs = List("Packs_SubView");
		Assert.Equal(0f, packs.pages);
		Assert.Equal(2f, packs.pagePositions[0].x);
		Assert.Equal(0, Count("Dot(Clone)"));

		// Back on the brands, the arrows start over: one NextPage gives 0.5 instead of going past
		// 1.
		App.Run("BackButtonNavigation ChangeState");
		App.Run("PageScroll NextPage");
		Assert.Equal(0.5f, arrows.scroll.horizontalNormalizedPosition);

		// The same Spawner refilled from tile #5 gets 1 page, with positions 0 and then 2.
		App.Run("SeriesObject(Clone)#5 ChangeState 10");
		Assert.Equal(1f, packs.pages);
		Assert.Equal(new[] { 0f, 2f }, packs.pagePositions.Take(2).Select(p => p.x));
	}

	[Fact]
	public void ArrowsFindThePackByNumberAndStopAtTheEnds()
	{
		Game.Start();
		PackNavigation pn = PackNavigation.PN;
		// The list comes from ProductManager, while currentPack is set to a separate copy from
		// Catalogue, so stepping must match the pack by Number. The Assert.Same checks therefore
		// compare against the list's own objects.
		pn.currentPackList = ProductManager.PM.GetPackByType(Pack.Team);
		Product[] copies = Catalogue.Products();

		pn.currentPack = copies[6];
		// copies[6] matches entry 0, so +1 gives entry 1. Another +1 stays on the last entry, and
		// two -1 steps stop at entry 0.
		pn.SetCurrentPackByArrows(1);
		Assert.Same(pn.currentPackList[1], pn.currentPack);
		pn.SetCurrentPackByArrows(1);
		Assert.Same(pn.currentPackList[1], pn.currentPack);
		pn.SetCurrentPackByArrows(-1);
		pn.SetCurrentPackByArrows(-1);
		Assert.Same(pn.currentPackList[0], pn.currentPack);

		// Starting from copies[8], a forward step lands on entry 0.
		pn.currentPack = copies[8];
		pn.SetCurrentPackByArrows(1);
		Assert.Same(pn.currentPackList[0], pn.currentPack);
	}

	[Fact]
	public void ASwipeOfPageTurnDistKeepsThePackAndTheMoversComeBack()
	{
		Game.Start();
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");
		// One pack page is opened and left before box #2, so the swipe runs on a page entered a
		// second time.
		App.Run("Box(Clone) ChangeState 11");
		App.Run("BackButtonNavigation ChangeState");
		App.Run("Box(Clone)#2 ChangeState 11");
		PackAllFigures po = (PackAllFigures)PackNavigation.PN.PO;
		UISwipe swipe = UISwipe.UIS;

		PointerEventData e = new PointerEventData { position = new Vector2(500f, 500f) };
		swipe.OnBeginDrag(e);
		// A drag exactly pageTurnDist long is made in one move.
		e.position = new Vector2(500f - swipe.pageTurnDist, 500f);
		swipe.OnDrag(e);
		// One frame step lets the drag take effect before positions are read. The logo is then
		// scaled to zero, and the character and number have slid to -600 and -400.
		EngineHost.Step();
		Assert.Equal(Vector3.zero, po.logoImage.transform.localScale);
		Assert.Equal(new Vector2(-600f, 0f), At(po.characterImage));
		Assert.Equal(new Vector2(-400f, 0f), At(po.packNumberText));

		// Ending the drag and running a second of frames restores every part. The pack is
		// unchanged, because a drag of exactly pageTurnDist does not turn the page.
		swipe.OnEndDrag(e);
		EngineHost.RunSeconds(1f);
		Assert.Equal("71202", PackNavigation.PN.currentPack.Number);
		Assert.Equal(Vector3.one, po.logoImage.transform.localScale);
		Assert.Equal(Vector2.zero, At(po.characterImage));
		Assert.Equal(Vector2.zero, At(po.packNumberText));
		Assert.Equal(Vector2.zero, At(po.packDescriptionText));
	}
}
