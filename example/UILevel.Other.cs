/*
 * Builds the Home panel and the remaining screens. Home's two bottom labels are TMP texts
 * translated in capitals and sized as one group. BottomMenuText places them between aspect ratios
 * 4:3 and 16:9, with font ranges per language. OtherScreens fills a language menu and gives it to
 * the LanguageController passed in, then adds the release waves, leaving-app and where-to-buy
 * panels, the last with a menu listing every Country.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

public static partial class UILevel
{
	static void Home()
	{
		GameObject home = Panel("Home", MenuState.Home);
		Title(home, Translation.home_0);
		Text alert = Label("AlertFromServer", home);
		Add<AlertFromServer>(alert.gameObject, a => a.tTextToDisplay = alert);
		Image wide = Picture("WideArt", home, "Backgrounds/menu_1");
		Add<AspectRatioCheck>(wide.gameObject);

		GameObject bottom = Go("BottomMenu", home);
		TextMeshProUGUI[] texts = { Tmp("Collection", bottom, "MY COLLECTION"), Tmp("WishList", bottom, "WISH LIST") };
		// Only the wish-list label is set to size 30 here.
		texts[1].fontSize = 30f;
		Add<TranslateText>(texts[0].gameObject, t => { t.myTranslation = Translation.myCollection_2; t.myTMPText = texts[0]; t.bAllCaps = true; });
		Add<TranslateText>(texts[1].gameObject, t => { t.myTranslation = Translation.wishList_3; t.myTMPText = texts[1]; t.bAllCaps = true; });
		Add<TextGroupSize>(bottom, t => t.tmpObjects = texts);
		Add<BottomMenuText>(bottom, b => {
			b.myRect = bottom.GetComponent<RectTransform>(); b.tmpObjects = texts;
			// The min values pair with aspectMin 4/3, about 1.33, and the max values with
			// aspectMax 16/9, about 1.78.
			b.aspectMin = 4f / 3f; b.aspectMax = 16f / 9f; b.yPosMin = -300f; b.yPosMax = -400f;
			b.elements = new[] {
				new myUILanguageElement { myLanguage = Language.English, fontSizeMin = 28f, fontSizeMax = 36f, posMin = 0f, posMax = 0f },
				new myUILanguageElement { myLanguage = Language.Spanish, fontSizeMin = 22f, fontSizeMax = 30f, posMin = -20f, posMax = -10f },
			};
		});
	}

	static void OtherScreens(LanguageController lc)
	{
		// Created inactive with no parent, with one label per Language value.
		GameObject debugMenu = Go("DebugMenu", null, false);
		foreach (Language language in System.Enum.GetValues(typeof(Language)))
			Label(language.ToString(), debugMenu, language.ToString());
		lc.goMenu = debugMenu;

		GameObject waves = Panel("ReleaseWaves", MenuState.ReleaseWaves);
		Title(waves, Translation.releaseWaves_23);
		Image poster = Picture("Poster", waves);
		Add<ReleaseWaveSwitch>(waves, r => r.myImage = poster);
		Text brandName = Label("Brand", waves);
		// The brand label is fixed to one series. The pack label uses a name that
		// Catalogue.PackRowNames lists, so the pack text lookup can find it.
		Add<TranslateText>(brandName.gameObject, t => { t.myType = TranslateType.Brand; t.mySeries = Series.WizardOfOz; t.myText = brandName; });
		Text packText = Label("PackText", waves);
		Add<TranslateText>(packText.gameObject, t => { t.myType = TranslateType.Pack; t.packName = "Portal Lab"; t.myText = packText; });

		GameObject leaving = Panel("LeavingApp", MenuState.LeavingApp);
		Title(leaving, Translation.leavingApp_21);
		Title(Go("Continue", leaving), Translation.continue_22);

		GameObject stores = Panel("WhereToBuy", MenuState.WhereToBuy);
		Title(stores, Translation.whereToBuy_13);
		GameObject countries = Go("CountryMenu", stores, false);
		foreach (Country country in System.Enum.GetValues(typeof(Country)))
			Label(country.ToString(), countries, country.ToString());
		// ShowStores takes its parentUI from the panel's parent, the same way the collection
		// filter menu does.
		Add<ShowStores>("ShowStores", stores, s => { s.goMenu = countries; s.showAllText = Add<TextMeshProUGUI>(s.gameObject, t => t.text = "Country"); s.parentUI = stores.transform.parent.GetComponent<ShowUI>(); });
	}
}
