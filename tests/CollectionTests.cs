/*
 * Checks the collection and wish list from both the UI and ProductManager. The pack page buttons
 * toggle membership along with their own labels and colours. Add and remove calls return a flag
 * and persist across a restart. The MyCollection list filters by series and drives a progress bar.
 * An empty list swaps in the NoPacks panel, and the share back button picks its list from the
 * share title.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests
{
	/// <summary>
	/// Finds a product in ProductManager.PM.products by its Number.
	/// </summary>
	static Product Pack(string number)
	{
		return Array.Find(ProductManager.PM.products, p => p.Number == number);
	}

	/// <summary>
	/// Adds packs straight through ProductManager without using the pack page. A list already on
	/// screen is not refreshed by this, so the tests leave the screen and re-enter it.
	/// </summary>
	static void Collect(params string[] numbers)
	{
		foreach (string number in numbers)
			ProductManager.PM.AddItemToCollection(Pack(number));
	}

	static string Progress
	{
		get { return App.Find("ProgressBar").GetComponent<ProgressBar>().tProgress.text; }
	}

	static float Fill
	{
		get { return App.Find("ProgressBar").GetComponent<ProgressBar>().fillImage.fillAmount; }
	}

	[Fact]
	public void PackPageButtonsFillCollectionAndWishList()
	{
		Game.Start();
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#1 ChangeState 11");
		PackAllFigures page = (PackAllFigures)PackNavigation.PN.PO;

		// The first press adds the pack and turns the button into its remove label with
		// clearColor. A second press restores the add label and darkBlueColor.
		App.Run("PackPage AddToCollection");
		Assert.Equal("REMOVE FROM COLLECTION", page.addToCollectionText.text);
		Assert.Equal("REMOVE FROM COLLECTION", page.addToCollectionTMP.text);
		Assert.Equal(ColorManager.CM.clearColor, page.addToCollectionImage.color);

		App.Run("PackPage AddToCollection");
		Assert.Equal("ADD TO COLLECTION", page.addToCollectionText.text);
		Assert.Equal(ColorManager.CM.darkBlueColor, page.addToCollectionImage.color);

		// Adds the pack again before wishlisting it, so neither list is empty when the lists are
		// visited.
		App.Run("PackPage AddToCollection");
		App.Run("PackPage AddToWishlist");
		Assert.Equal("REMOVE FROM WISH LIST", page.addToWishListTMP.text);
		Assert.Equal(ColorManager.CM.clearColor, page.addToWishlistImage.color);

		App.Run("MenuStates ChangeState 2");
		Assert.Equal(MenuState.MyCollection, Game.State);
		Assert.Contains("Box(Clone): [71201]", Game.Screen);
		// One collected pack out of the nine in the catalogue gives 1/9.
		Assert.Equal("1/9", Progress);

		App.Run("MenuStates ChangeState 3");
		Assert.Equal(MenuState.WishList, Game.State);
		Assert.Contains("Box(Clone): [71201]", Game.Screen);
	}

	[Fact]
	public void FlagsAreReturnedAndKeptAcrossARestart()
	{
		string path = Game.Start();
		// Each call returns whether the pack is in the list afterwards: adding gives true and
		// removing gives false.
		Assert.True(ProductManager.PM.AddItemToCollection(Pack("71202")));
		Assert.True(ProductManager.PM.AddItemToCollection(Pack("71203")));
		Assert.False(ProductManager.PM.RemoveItemFromCollection(Pack("71203")));
		Assert.True(ProductManager.PM.AddItemToWishlist(Pack("71208")));
		Assert.True(ProductManager.PM.AddItemToWishlist(Pack("71206")));
		Assert.False(ProductManager.PM.RemoveItemFromWishlist(Pack("71206")));

		Game.Start(persistentPath: path);

		// Only the packs still in each list after the removes are reloaded from the saved path.
		Assert.Equal(new[] { "71202" }, ProductManager.PM.GetMyCollection().Select(p => p.Number));
		Assert.Equal(new[] { "71208" }, ProductManager.PM.GetMyWishlist().Select(p => p.Number));
		App.Run("PackNavigation SetPackType 1");
		App.Run("MenuStates ChangeState 10");
		App.Run("Box(Clone)#2 ChangeState 11");
		// Box #2 reopens with the remove label, which is read from the reloaded collection.
		Assert.Equal("REMOVE FROM COLLECTION", ((PackAllFigures)PackNavigation.PN.PO).addToCollectionText.text);
	}

	[Fact]
	public void SeriesFilterCountsThatBrandAndClosingShowsAll()
	{
		Game.Start();
		Collect("71202", "71207", "71204");
		App.Run("MenuStates ChangeState 2");
		App.Run("ShowAllMenu ToggleMenu");

		// The filter limits the list and the counter to the chosen series. Two of the three
		// collected packs belong to it, out of three packs in that series, which gives 2/3. The
		// fill still uses the whole collection: 3 collected of 9 gives 3/9.
		App.Run("ShowAllMenu SetSeriesToShow Ninjago");
		string screen = Game.Screen;
		Assert.Contains("[71202]", screen);
		Assert.Contains("[71207]", screen);
		Assert.DoesNotContain("[71204]", screen);
		Assert.Equal("2/3", Progress);
		Assert.Equal(3f / 9f, Fill, 3);
		// Choosing a series also closes the menu.
		Assert.Null(App.Find("SeriesMenu"));

		App.Run("ShowAllMenu SetSeriesToShow DCComics");
		// The series code is shown in the menu label by its display name.
		Assert.Contains("ShowAllMenu: \"DC Comics\"", Game.Screen);
		Assert.Equal("1/1", Progress);

		// Opening and closing the menu without a choice resets the filter to show all, which
		// brings the counter back to 3/9.
		App.Run("ShowAllMenu ToggleMenu");
		App.Run("ShowAllMenu ToggleMenu");
		Assert.Contains("ShowAllMenu: \"Show all\"", Game.Screen);
		Assert.Contains("[71204]", Game.Screen);
		Assert.Equal("3/9", Progress);

		// Collecting the other six makes all nine. Leaving to state 0 and coming back rebuilds the
		// list, and its second page then holds four children.
		Collect("71170", "71201", "71203", "71205", "71206", "71208");
		App.Run("MenuStates ChangeState 0");
		App.Run("MenuStates ChangeState 2");
		App.Run("PageScroll NextPage");
		Assert.Equal(4, App.Find("Page(Clone)#2").transform.childCount);
	}

	[Fact]
	public void EmptyListsShowTheEmptyPanelWithoutShare()
	{
		Game.Start();
		App.Run("MenuStates ChangeState 2");
		// With nothing collected, NoPacks replaces Packs and no ShareButton is offered.
		Assert.NotNull(App.Find("NoPacks"));
		Assert.Null(App.Find("Packs"));
		Assert.Null(App.Find("ShareButton"));

		Collect("71201");
		App.Run("MenuStates ChangeState 0");
		App.Run("MenuStates ChangeState 2");
		Assert.Null(App.Find("NoPacks"));
		Assert.NotNull(App.Find("Packs"));
		Assert.NotNull(App.Find("ShareButton"));
		// A single pack needs no paging arrows.
		Assert.Null(App.Find("LeftArrow"));
		Assert.Null(App.Find("RightArrow"));

		// The wish list is still empty, so it shows the empty panel and no share button.
		App.Run("MenuStates ChangeState 3");
		Assert.NotNull(App.Find("NoPacks"));
		Assert.Null(App.Find("Packs"));
		Assert.Null(App.Find("ShareButton"));
	}

	[Theory]
	[InlineData("MY COLLECTION", MenuState.MyCollection)]
	[InlineData("MY WISH LIST", MenuState.WishList)]
	public void ShareBackButtonReturnsToTheListItsTitleNames(string title, MenuState back)
	{
		Game.Start();
		App.Run("MenuStates ChangeState 19");
		Assert.Equal(MenuState.Share, Game.State);
		Assert.NotNull(App.Find("Share"));
		// The share grid uses cells 242.5 wide.
		Assert.Equal(242.5f, App.Find("Grid").GetComponent<UnityEngine.UI.GridLayoutGroup>().cellSize.x);

		App.Run("ShareTitle set_text " + title);
		// The back button picks its target from the title text set just before it.
		App.Run("BackButtonNavigation ChangeState");

		Assert.Equal(back, Game.State);
		Assert.Null(App.Find("Share"));
	}
}
