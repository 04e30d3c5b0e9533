/*
 * Builds the UI level's scene in code. Build makes a main camera with its effects, one root object
 * per manager, template objects under the Prefabs holder, the background, and a panel for each
 * menu state. The static prefabs field is shared by every helper that makes templates, so Build
 * creates it before building any screen. The product array is fetched once, so ProductManager and
 * the pack screens share the same Product objects, and an empty catalogue makes products[0] throw.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

/// <summary>
/// The "UI" level (level 0): the managers, the intro movie and one screen per menu state.
/// </summary>
public static partial class UILevel
{
	static GameObject prefabs;

	public static void Build()
	{
		Product[] products = Catalogue.Products();

		Camera camera = MainCamera("Main Camera");
		Add<AspectUtility>(camera.gameObject);

		// Starts in Intro, the state that the Intro panel built by Intro is tied to.
		MenuStates ms = Manager<MenuStates>(m => m.currentState = MenuState.Intro);
		LanguageController lc = Manager<LanguageController>(Catalogue.Translations);
		Manager<ColorManager>(Colors);
		Manager<EnumeratorHelp>();
		// There is only one clip, and SoundController.PlayOptions looks clips up by name, so any
		// name other than screen_change plays nothing.
		Manager<SoundController>(s => { s.AS = Add<AudioSource>(s.gameObject); s.clips = new[] { new AudioClip { name = "screen_change" } }; });
		Manager<ProductManager>(p => p.products = products);
		PackNavigation pn = Manager<PackNavigation>();
		Manager<BackButtonNavigation>();
		// The age comes from PLAYER_AGE and is 10 when that is unset; a value that is not a whole
		// number makes int.Parse throw and stops Build.
		Manager<LeavingApp>(l => { l.menuToReturnTo = MenuState.None; l.iPlayerAge = int.Parse(System.Environment.GetEnvironmentVariable("PLAYER_AGE") ?? "10"); });
		Manager<YoutubeVideo>();
		Manager<UIMoveCurve>(u => u.animCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f));
		Manager<CharacterManager>(c => c.characters = Catalogue.Characters());
		Manager<InternetConnection>(i => i.url = "http://connection.example/connection.txt");
		Manager<ChangeScene>(c => c.sceneName = "Scan");
		BadgeManager bm = Manager<BadgeManager>(b => b.badges = Catalogue.Badges());
		bm.notificationBanner = Banner(bm.gameObject);

		// prefabs: kept under an inactive holder, as assets outside the scene
		prefabs = Go("Prefabs", null, false);

		// Starts on home_0, the first of the main backgrounds given to BackgroundChange below.
		Image background = Picture("Background", null, "Backgrounds/home_0");
		Add<BackgroundChange>(background.gameObject, b => {
			b.myImage = background; b.cInitialColor = Color.white;
			b.sBackgrounds = new[] { Art("Backgrounds/menu_0"), Art("Backgrounds/menu_1") };
			b.sMainBackgrounds = new[] { Art("Backgrounds/home_0"), Art("Backgrounds/home_1") };
		});
		GameObject fullScreenVideo = Go("FullScreenVideo", null, false);
		Label("Text", fullScreenVideo, "VIDEO");
		Manager<VideoManager>(v => { v.link = "https://video.example/"; v.videos = Catalogue.Videos(); v.goFullScreenVideo = fullScreenVideo; v.goUIBackground = background.gameObject; });

		Intro();
		Home();
		// Simple returns the panel, so Explore_Intro and Explore_HowToPlay can take children
		// below.
		GameObject exploreIntro = Simple("Explore_Intro", Translation.explore_5, MenuState.Explore_Intro);
		Simple("Explore_Packs", Translation.packs_7, MenuState.Explore_Packs);
		Simple("Packs_Default", Translation.packs_7, MenuState.Packs_Default);
		Simple("HelpLegal", Translation.helpLegal_4, MenuState.HelpLegal);
		Simple("Scan", Translation.scan_14, MenuState.Scan);
		GameObject howToPlay = Simple("Explore_HowToPlay", Translation.howToPlay_6, MenuState.Explore_HowToPlay);
		Text progress = Label("DownloadProgress", howToPlay);
		Add<DownloadVideo>(progress.gameObject, d => { d.url = "http://video.example/videos"; d.videoName = "/sample.mp4"; d.tDownloadProgress = progress; });
		GameObject character = Go("CharacterObject", exploreIntro);
		// Index 1 needs at least two characters in the catalogue; the name Text is added to the
		// character object itself.
		Add<CharacterObject>(character, c => { c.myCharacter = Catalogue.Characters()[1]; c.tName = Add<Text>(character); });

		PackScreens(pn, products[0]);
		CollectionScreens();
		BadgeScreens();
		VideoScreens();
		OtherScreens(lc);
	}

	/// <summary>
	/// Camera, Animation and CameraFX all sit on one object, and CameraFX gets the three effects
	/// and the Animation made here. Each clip is registered under its own name, which is the name
	/// Play must be given; only the in and full clips are given ExecuteLoad and a time.
	/// </summary>
	public static Camera MainCamera(string name)
	{
		GameObject go = new GameObject(name);
		Camera camera = Add<Camera>(go);
		Animation animation = Add<Animation>(go);
		animation.AddClip(Clip("CameraDistort in", 0.3f, "ExecuteLoad", 0.2f), "CameraDistort in");
		animation.AddClip(Clip("CameraDistort out", 0.3f), "CameraDistort out");
		animation.AddClip(Clip("CameraDistort full", 0.6f, "ExecuteLoad", 0.3f), "CameraDistort full");
		Add<CameraFX>(go, c => {
			c.fisheye = Add<Fisheye>(go); c.bloom = Add<FastBloom>(go); c.vignette = Add<Vignetting>(go);
			c.fFishEyeAdjust = 200f; c.fChromaAdjust = 100f; c.vortexAnim = animation;
		});
		return camera;
	}

	// A manager on a root object of its own name, so that commands reach it by that name.
	public static T Manager<T>(System.Action<T> init = null) where T : Component
	{
		// Each call makes a new root object, so a second call for the same type makes a second
		// object with the same name.
		return Add(new GameObject(typeof(T).Name), init);
	}

	/// <summary>
	/// Passed as the init of Manager&lt;ColorManager&gt;; each channel runs from 0 to 1.
	/// </summary>
	public static void Colors(ColorManager c)
	{
		c.yellowColor = new Color(1f, 0.8f, 0f);
		c.orangeColor = new Color(1f, 0.5f, 0f);
		c.greenColor = new Color(0.2f, 0.8f, 0.2f);
		c.blueColor = new Color(0f, 0.6f, 1f);
		c.darkBlueColor = new Color(0f, 0.2f, 0.4f);
		c.clearColor = Color.clear;
		c.badgeLockedColor = new Color(0.4f, 0.4f, 0.4f);
	}

	/// <summary>
	/// The panel is tied to every state given and gets title as its heading; callers keep the
	/// result when they add children.
	/// </summary>
	static GameObject Simple(string name, Translation title, params MenuState[] states)
	{
		GameObject panel = Panel(name, states);
		Title(panel, title);
		return panel;
	}

	/// <summary>
	/// Builds the badge banner under parent and returns its BadgeNotification. The chained
	/// assignment on startPosition also puts the banner at (0, 300), so it begins at its start and
	/// moves to (0, 0) along a straight curve.
	/// </summary>
	static BadgeNotification Banner(GameObject parent)
	{
		GameObject go = Go("BadgeBanner", parent);
		Add<Image>(go, i => i.color = Color.black);
		return Add<BadgeNotification>(go, b => {
			b.myRect = go.GetComponent<RectTransform>();
			b.startPosition = b.myRect.anchoredPosition = new Vector2(0f, 300f);
			b.endPosition = new Vector2(0f, 0f);
			b.animCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
			b.badgeName = Label("Name", go);
			b.badgeImage = Picture("Image", go);
		});
	}

	/// <summary>
	/// The Intro panel holds a 3-second movie, its music and the MovieController that links the
	/// two.
	/// </summary>
	static void Intro()
	{
		GameObject movie = Go("Movie", Panel("Intro", MenuState.Intro));
		MMT.MobileMovieTexture texture = Add<MMT.MobileMovieTexture>(movie, m => { m.Path = "Intro.mp4"; m.length = 3f; });
		AudioSource audio = Add<AudioSource>(movie, a => a.clip = new AudioClip { name = "intro_music" });
		Add<MovieController>(movie, m => { m.m_movieTexture = texture; m.AS = audio; });
	}

	// The list parts the Display* classes share: the spawner, its viewport, page dots and scroll.
	static T List<T>(GameObject panel, GameObject item, int x, int y, out PageView pv, out PageScroll ps) where T : Spawner
	{
		GameObject viewport = Go("Viewport", panel);
		viewport.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 600f);
		GameObject list = Go("List", viewport);
		ScrollRect scroll = Add<ScrollRect>(list);
		T spawner = Add<T>(list, s => {
			s.rtScreenSize = viewport.GetComponent<RectTransform>();
			s.numOfSpawnedObjectsPerPageX = x; s.numOfSpawnedObjectsPerPageY = y;
			s.goSpawnObject = item; s.goPage = Page();
			s.goListOfObjects = new GameObject[20]; s.pagePositions = new Vector2[21];
			s.spacing = new Vector2(10f, 10f); s.bUseRectHeight = true;
			s.bUseCellHeight = item.GetComponent<BoxObject>() != null; // pack pages keep the height UIPageGroupOffset gives
		});
		// Each call makes a new Dot template with a black Image.
		pv = Add<PageView>("PageDots", panel, v => v.goPageIcon = Prefab("Dot", d => Add<Image>(d, i => i.color = Color.black)));
		ps = Add<PageScroll>("PageScroll", panel, p => { p.scroll = scroll; p.spawner = spawner; });
		return spawner;
	}

	/// <summary>
	/// Makes a template under the prefabs holder and runs init on it before returning it.
	/// </summary>
	static GameObject Prefab(string name, System.Action<GameObject> init)
	{
		GameObject go = Go(name, prefabs);
		init(go);
		return go;
	}

	/// <summary>
	/// Each call makes a new Page template with a grid of 290-high cells, plus DynamicCellSize
	/// pointed at that grid and UIPageGroupOffset.
	/// </summary>
	static GameObject Page()
	{
		return Prefab("Page", p => {
			GridLayoutGroup grid = Add<GridLayoutGroup>(p, g => g.cellSize = new Vector2(0f, 290f));
			Add<DynamicCellSize>(p, d => d.gridLayoutGroup = grid);
			Add<UIPageGroupOffset>(p);
		});
	}

	/// <summary>
	/// A Box template whose BoxObject shows an Image on the same object; List checks its item for
	/// BoxObject to set bUseCellHeight.
	/// </summary>
	static GameObject Box()
	{
		return Prefab("Box", b => Add<BoxObject>(b, o => o.boxImage = Add<Image>(b)));
	}

	/// <summary>
	/// Wires the parts that List returns, together with title, into a DisplayPacks on panel, with
	/// the translation for each pack type.
	/// </summary>
	static DisplayPacks Packs(GameObject panel, Spawner spawner, PageView pv, PageScroll ps, TextMeshProUGUI title)
	{
		return Add<DisplayPacks>(panel, d => {
			d.S = spawner; d.PV = pv; d.PS = ps; d.tPackTypeNameTMP = title;
			d.levelPackTrans = Translation.levelPack_8; d.funPackTrans = Translation.funPack_9;
			d.teamPackTrans = Translation.teamPack_10; d.starterPackTrans = Translation.starterPack_11;
			d.packsTrans = Translation.packs_7; d.brandsTrans = Translation.brands_12;
		});
	}

	// The pack page with its 2-, 3- and 4-figure sets and its buttons; the Scan level has it too.
	public static PackAllFigures PackPage(GameObject panel, bool bScanScene, bool bBanner = true)
	{
		GameObject page = Go("PackPage", panel);
		PackAllFigures po = Add<PackAllFigures>(page);
		po.characterImage = Picture("Character", page);
		po.logoImage = Picture("Logo", page);
		po.packTypeText = Label("Type", page);
		po.packNumberText = Label("Number", page);
		po.packDescriptionText = Label("Description", page);
		GameObject figures = Go("Figures", page);
		po.characterSet2 = new Image[2]; po.characterText2 = new Text[2];
		po.characterSet3 = new Image[3]; po.characterText3 = new Text[3];
		po.characterSet4 = new Image[4]; po.characterText4 = new Text[4];
		// One pass fills all three sets. With i = 2 it adds Figure3_2 and Figure4_2 but nothing to
		// the two-figure set, which stops at i = 1.
		for (int i = 0; i < 4; i++)
		{
			if (i < 2) { po.characterSet2[i] = Picture("Figure2_" + i, figures); po.characterText2[i] = Label("Name2_" + i, figures); }
			if (i < 3) { po.characterSet3[i] = Picture("Figure3_" + i, figures); po.characterText3[i] = Label("Name3_" + i, figures); }
			po.characterSet4[i] = Picture("Figure4_" + i, figures); po.characterText4[i] = Label("Name4_" + i, figures);
		}
		po.addToCollectionImage = Picture("CollectionButton", page);
		po.addToCollectionText = Label("Text", po.addToCollectionImage.gameObject);
		po.addToCollectionTMP = Tmp("Label", po.addToCollectionImage.gameObject);
		po.addToWishlistImage = Picture("WishlistButton", page);
		po.addToWishlistText = Label("Text", po.addToWishlistImage.gameObject);
		po.addToWishListTMP = Tmp("Label", po.addToWishlistImage.gameObject);
		Add<PackCircleBGAdjust>(Picture("CircleBG", page, "Backgrounds/menu_0").gameObject);

		// the splitter before the translation, so that on a new enable it splits before being re-translated
		Text buildRebuild = Label("Title", Go("BuildRebuildButton", page));
		BuildRebuildTextSplit split = Add<BuildRebuildTextSplit>(buildRebuild.gameObject, b => b.myText = buildRebuild);
		split.myTranslation = Add<TranslateText>(buildRebuild.gameObject, t => { t.myTranslation = Translation.buildRebuild_20; t.myText = buildRebuild; });

		// Without the banner the page ends here, with no UnlockBanner object.
		if (!bBanner)
			return po;
		GameObject unlock = Go("UnlockBanner", page);
		GameObject banner = Go("Banner", unlock);
		Add<AddToCollectionBanner>(unlock, a => { a.bannerText = Add<TextMeshProUGUI>(banner); a.goBanner = banner; a.addToUnlockTrans = Translation.addToUnlock_17; a.bScanScene = bScanScene; });
		return po;
	}

	/// <summary>
	/// Builds a ProgressBar under panel with a black fill Image and a count Text; it returns the
	/// object and gives the component through bar.
	/// </summary>
	static GameObject Progress(GameObject panel, out ProgressBar bar)
	{
		GameObject go = Go("ProgressBar", panel);
		bar = Add<ProgressBar>(go, b => { b.fillImage = Picture("Fill", go); b.fillImage.color = Color.black; b.tProgress = Label("Text", go); });
		return go;
	}
}
