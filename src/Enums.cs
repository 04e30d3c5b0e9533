// The app's enums. MenuState's first 24 members follow MenuStates.ChangeState(int)'s cases 0 to 23.
public enum MenuState
{
	Home, Badges, MyCollection, WishList, HelpLegal, Explore_Intro, Explore_HowToPlay, Explore_Packs,
	Packs_Default, Packs_Brand, Packs_SubView, Packs, Packs_Starter, WhereToBuy, Scan, Videos,
	Badges_Requirements, LeavingApp, LoadingVideo, Share, ScreenShot, VideoChooseCharacter, ReleaseWaves, Intro,
	Packs_SubView_Scan, BadgeDetails, None
}

// In PackNavigation.SetSeriesType's case order; All is the filter for every series.
public enum Series
{
	BackToTheFuture, Chima, DCComics, DoctorWho, Ghostbusters, JurassicWorld, LegoMovie,
	LordOfTheRings, MidwayArcade, Ninjago, Portal, ScoobyDoo, TheSimpsons, WizardOfOz, All
}

public enum Pack { Starter, Fun, Team, Level, None }

public enum BadgeType { Collection, Wishlist, FanOfSeries, Scan, WatchVideo, PushNotification, Share, ViewPack, Complete }

// The order of the language rows in the translation CSV.
public enum Language { English, Spanish, Danish, Dutch, French, German }

public enum Country { USA, UK, Spain, Denmark, Netherlands, France, Germany }

// Each name ends in _N, N being its slot in LanguageController's language arrays.
public enum Translation
{
	home_0, badges_1, myCollection_2, wishList_3, helpLegal_4, explore_5, howToPlay_6, packs_7,
	levelPack_8, funPack_9, teamPack_10, starterPack_11, brands_12, whereToBuy_13, scan_14, videos_15,
	showAll_16, addToUnlock_17, share_18, gallery_19, buildRebuild_20, leavingApp_21, continue_22,
	releaseWaves_23, noConnection_24, loading_25, chooseCharacter_26,
	addToCollection_56, addToWishList_57, RemoveFromCollection_94, RemoveFromWishlist_95
}

public enum TranslateType { UIText, Brand, Pack }

public enum DirectionType { Left, Right }

public enum UIState { Waiting, Off, On }
