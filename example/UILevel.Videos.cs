/*
 * Builds the video screens. There is a 2 by 1 paged video list for DisplayVideos and a character
 * chooser with separate sets of two and three images. A loading panel holds a spinner view and a
 * no-connection view, and a 1 by 1 screenshot gallery comes last.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Scene;

public static partial class UILevel
{
	static void VideoScreens()
	{
		GameObject videos = Panel("Videos", MenuState.Videos);
		Title(videos, Translation.videos_15);
		GameObject item = Prefab("VideoObject", v => { Add<Image>(v); Add<VideoObject>(v); });
		PageView pv; PageScroll ps;
		SpawnVideo spawner = List<SpawnVideo>(videos, item, 2, 1, out pv, out ps);
		Add<DisplayVideos>(videos, d => { d.SV = spawner; d.PV = pv; d.PS = ps; });

		GameObject choose = Panel("VideoChooseCharacter", MenuState.VideoChooseCharacter);
		Title(choose, Translation.chooseCharacter_26);
		GameObject setOf2 = Go("SetOf2", choose);
		GameObject setOf3 = Go("SetOf3", choose);
		Add<VideoChooseCharacter>(choose, v => {
			v.goSetOf2 = setOf2; v.goSetOf3 = setOf3;
			// The Character entries start empty; only their counts, two and three, match the image
			// arrays beside them.
			v.characterSetOf2 = new[] { new Character(), new Character() };
			v.characterSetOf3 = new[] { new Character(), new Character(), new Character() };
			v.imageSetOf2 = new[] { Picture("Character0", setOf2), Picture("Character1", setOf2) };
			v.imageSetOf3 = new[] { Picture("Character0", setOf3), Picture("Character1", setOf3), Picture("Character2", setOf3) };
		});

		GameObject loading = Panel("LoadingVideo", MenuState.LoadingVideo);
		GameObject loadingView = Go("Loading", loading);
		Title(loadingView, Translation.loading_25);
		// The spinner gets its own RectTransform to rotate, read from the Picture's object.
		Add<SpriteRotation>(Picture("Spinner", loadingView, "Backgrounds/menu_0").gameObject, s => s.myRect = s.GetComponent<RectTransform>());
		GameObject noConnection = Go("NoConnection", loading);
		Title(noConnection, Translation.noConnection_24);
		Add<LoadingMenu>(loading, l => { l.goLoading = loadingView; l.goNoConnection = noConnection; });

		GameObject screenShots = Panel("ScreenShot", MenuState.ScreenShot);
		Title(screenShots, Translation.gallery_19);
		SpawnScreenShot shots = List<SpawnScreenShot>(screenShots, Prefab("Shot", s => Add<Image>(s)), 1, 1, out pv, out ps);
		// bDontSpawnPages is set after List returns, on the spawner it made.
		shots.bDontSpawnPages = true;
		Add<DisplayScreenShots>(screenShots, d => { d.SP = shots; d.PV = pv; d.PS = ps; });
	}
}
