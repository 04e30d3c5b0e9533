/*
 * Builds the My Collection, Wish List and Share panels. Views gives each collection panel a list
 * view and an empty view, and NoPacksSwitch receives both plus the share button's ShowUI, flagged
 * for which list it serves. My Collection adds a series filter menu, arrows and a progress bar,
 * all wired into DisplayProduct. Wish List instead uses DisplayCollection with a DragSnapper on
 * its scroll.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

public static partial class UILevel
{
	// A collection panel's list view, its empty view and its share button.
	static ShowUI Views(GameObject panel, string empty, out GameObject packs, out GameObject noPacks)
	{
		packs = Go("Packs", panel);
		noPacks = Go("NoPacks", panel);
		Label("Text", noPacks, empty);
		GameObject share = Go("ShareButton", panel);
		Label("Text", share, "SHARE");
		// The ShowUI sits on the share button and is given that same object as its panel.
		return Add<ShowUI>(share, s => s.goPanel = share);
	}

	static void CollectionScreens()
	{
		// My Collection: the list with its filter, or the empty view
		GameObject collection = Panel("MyCollection", MenuState.MyCollection);
		// ShowUI is read from the panel's parent object; GetComponent gives null if the parent has
		// none.
		ShowUI collectionUI = collection.transform.parent.GetComponent<ShowUI>();
		Title(collection, Translation.myCollection_2);
		GameObject packsView, noPacks;
		ShowUI shareUI = Views(collection, "No packs yet", out packsView, out noPacks);
		Add<NoPacksSwitch>(collection, n => { n.bCollection = true; n.goPacksCollection = packsView; n.goNoPacksCollection = noPacks; n.shareButtonUI = shareUI; });
		PageView pv; PageScroll ps; ProgressBar bar;
		SpawnProduct boxes = List<SpawnProduct>(packsView, Box(), 2, 2, out pv, out ps);
		Progress(packsView, out bar);
		GameObject menu = Go("SeriesMenu", packsView, false);
		// Only five series appear in the filter menu, each as an entry named and labelled by its
		// enum name.
		foreach (Series series in new[] { Series.Ghostbusters, Series.Ninjago, Series.Portal, Series.DCComics, Series.TheSimpsons })
			Label(series.ToString(), menu, series.ToString());
		ShowAllMenu showAll = Add<ShowAllMenu>("ShowAllMenu", packsView, s => { s.goMenu = menu; s.showAllText = Add<TextMeshProUGUI>(s.gameObject); s.parentUI = collectionUI; s.showAllTranslation = Translation.showAll_16; });
		GameObject leftArrow = Picture("LeftArrow", packsView).gameObject;
		GameObject rightArrow = Picture("RightArrow", packsView).gameObject;
		// The chained assignment tints both arrows black.
		leftArrow.GetComponent<Image>().color = rightArrow.GetComponent<Image>().color = Color.black;
		Add<DisplayProduct>(packsView, d => { d.bCollection = true; d.SP = boxes; d.PV = pv; d.PS = ps; d.PB = bar; d.showAllMenu = showAll; d.goLeftButton = leftArrow; d.goRightButton = rightArrow; });

		// Wish List
		GameObject wishList = Panel("WishList", MenuState.WishList);
		Title(wishList, Translation.wishList_3);
		GameObject wishedView, noWishes;
		ShowUI wishShareUI = Views(wishList, "No wishes yet", out wishedView, out noWishes);
		Add<NoPacksSwitch>(wishList, n => { n.bWishlist = true; n.goPacksWishlist = wishedView; n.goNoPacksWishlist = noWishes; n.shareButtonUI = wishShareUI; });
		// pv and ps are given new values here for the wish list, after My Collection's
		// DisplayProduct was set up with the earlier ones.
		SpawnProduct wished = List<SpawnProduct>(wishedView, Box(), 2, 2, out pv, out ps);
		DragSnapper snapper = Add<DragSnapper>(wished.gameObject, d => d.scroll = wished.GetComponent<ScrollRect>());
		Add<DisplayCollection>(wishedView, d => { d.bWishlist = true; d.SP = wished; d.PV = pv; d.DS = snapper; });

		// Share
		GameObject sharePanel = Panel("Share", MenuState.Share);
		Text shareTitle = Label("ShareTitle", sharePanel, "MY COLLECTION");
		Add<Share>(sharePanel, s => s.titleText = shareTitle);
		GameObject grid = Go("Grid", sharePanel);
		// Four by two cells of 200 with spacing 10 take up 830 by 410 inside the 1000 by 600 grid.
		GridLayoutGroup layout = Add<GridLayoutGroup>(grid, g => { g.cellSize = new Vector2(200f, 200f); g.spacing = new Vector2(10f, 10f); });
		grid.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 600f);
		Add<UIGridCellSize>(grid, u => { u.myGrid = layout; u.horizontalAmount = 4; u.verticalAmount = 2; });
		Add<SharePacksUIFix>(grid);
	}
}
