using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a video url full screen from the loading screen, then tells LeavingApp to go back.
/// </summary>
public class YoutubeVideo : MonoBehaviour {

	public static YoutubeVideo Instance;
	public static YoutubeVideo YTV;

	public delegate void DOnVideoDone();
	public DOnVideoDone dOnVideoDone;

	void Awake()
	{
		Instance = this;
		YTV = this;
	}

	public void PlayVideo(string url)
	{
		print("PlayVideo = " + url);

		LeavingApp.LA.menuToReturnTo = MenuStates.MS.currentState;

		MenuStates.MS.ChangeState(MenuState.LoadingVideo);

		StartCoroutine(Play(url));
	}

	// The loading screen shows while the player starts.
	IEnumerator Play(string url)
	{
		yield return new WaitForSeconds(0.5f);

		Handheld.PlayFullScreenMovie(url);

		if (dOnVideoDone != null)
			dOnVideoDone();
	}
}
