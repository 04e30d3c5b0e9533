/*
 * Builds pack browsing. The by-type and by-brand panels each get a paged list, 2 by 2 or 3 by 2,
 * passed to Packs with its title. The Packs panel fills the header fields of the PackNavigation
 * passed in, then adds a swipe area, a PackAllFigures page, the movers that animate its parts and
 * a second list. The starter panel gets its own page filled from the given product and is handed
 * to PackNavigation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

public static partial class UILevel
{
	static void PackScreens(PackNavigation pn, Product starter)
	{
		// by type
		GameObject subView = Panel("Packs_SubView", MenuState.Packs_SubView);
		TextMeshProUGUI title = Tmp("Title", subView);
		Add<SeriesTitleAdjust>(title.gameObject, s => { s.myRect = title.GetComponent<RectTransform>(); s.aspectMin = 4f / 3f; s.aspectMax = 16f / 9f; s.posMin = -120f; s.posMax = 0f; });
		PageView pv; PageScroll ps;
		SpawnProduct boxes = List<SpawnProduct>(subView, Box(), 2, 2, out pv, out ps);
		Packs(subView, boxes, pv, ps, title);

		// by brand
		GameObject brand = Panel("Packs_Brand", MenuState.Packs_Brand);
		TextMeshProUGUI brandTitle = Tmp("Title", brand);
		GameObject tile = Prefab("SeriesObject", s => Add<SeriesObject>(s, o => { o.logoImage = Add<Image>(s); o.tName = Label("Name", s); }));
		SpawnSeries tiles = List<SpawnSeries>(brand, tile, 3, 2, out pv, out ps);
		Packs(brand, tiles, pv, ps, brandTitle);

		// the pack page: PackNavigation's header, the swipe and its movers
		GameObject packs = Panel("Packs", MenuState.Packs);
		pn.tName = Label("PackType", packs);
		pn.tNumber = Label("PackNumber", packs);
		pn.logoImage = Picture("PackLogo", packs);
		Add<UISwipe>(Go("Swipe", packs), s => s.pageTurnDist = 200f);
		PackAllFigures po = PackPage(packs, false);
		// The navigation keeps the page built just above, whose text and image objects receive the
		// movers below.
		pn.PO = po;
		// the list the pack page steps through, which takes the back button's "keep the view"
		Packs(packs, List<SpawnProduct>(packs, Box(), 2, 2, out pv, out ps), pv, ps, null);
		// One linear curve from (0,0) to (1,1) is shared by every mover below.
		AnimationCurve linear = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		RectTransform left = Go("LeftSpot", packs).GetComponent<RectTransform>();
		RectTransform right = Go("RightSpot", packs).GetComponent<RectTransform>();
		// The two spots sit 600 units either side of the anchor and are given to the character
		// image's swipe mover.
		left.anchoredPosition = new Vector2(-600f, 0f);
		right.anchoredPosition = new Vector2(600f, 0f);
		Add<UICharacterSwipeMovement>(po.characterImage.gameObject, c => { c.leftRect = left; c.rightRect = right; c.animCurve = linear; c.posCurve = linear; c.returnSpeed = 2f; });
		Add<UIImageFlip>(po.logoImage.gameObject, f => f.returnSpeed = 4f);
		Add<UIImageMove>(po.packDescriptionText.gameObject, m => { m.offPos = new Vector2(0f, -200f); m.returnSpeed = 2f; m.animCurve = linear; });
		// The type and number texts share the same -400 x offset with bUseGroup set, and
		// UIGroupImageMove takes both.
		UIImageMove[] group = {
			Add<UIImageMove>(po.packTypeText.gameObject, m => { m.offPos = new Vector2(-400f, 0f); m.returnSpeed = 2f; m.animCurve = linear; m.bUseGroup = true; }),
			Add<UIImageMove>(po.packNumberText.gameObject, m => { m.offPos = new Vector2(-400f, 0f); m.returnSpeed = 2f; m.animCurve = linear; m.bUseGroup = true; }),
		};
		Add<UIGroupImageMove>(Go("InfoGroup", packs), g => g.myUIImages = group);

		// the starter pack's own page, authored in the scene
		GameObject starterPanel = Panel("Packs_Starter", MenuState.Packs_Starter);
		PackAllFigures starterPage = PackPage(starterPanel, false, false);
		starterPage.myPack = starter;
		starterPage.packTypeText.text = "STARTER PACK";
		starterPage.packNumberText.text = starter.Number;
		starterPage.packDescriptionText.text = starter.Description;
		// The chained assignments give the Text and the TMP label of each button the same caption.
		starterPage.addToCollectionText.text = starterPage.addToCollectionTMP.text = "ADD TO COLLECTION";
		starterPage.addToWishlistText.text = starterPage.addToWishListTMP.text = "ADD TO WISH LIST";
		pn.goStarterPack = starterPanel;
	}
}
