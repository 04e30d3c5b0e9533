using UnityEngine;

/// <summary>
/// Remembers the screen before an outside link opens and returns to it when the app regains focus
/// or the video ends.
/// </summary>
public class LeavingApp : MonoBehaviour {

	public static LeavingApp LA;
	public string currentURL;


	public MenuState menuToReturnTo;
	public int iPlayerAge;

	public bool bLeftApp;

	// -------------------------------------------
	void Awake()
	{
		LA = this;
	}

	// -------------------------------------------
	void Start ()
	{
		YoutubeVideo.YTV.dOnVideoDone += GoBack;
	}

	// -------------------------------------------
	void OnApplicationFocus (bool focusStatus)
	{
		if (!focusStatus)
		{
			// we are leaving the app, remember where we were
			if (menuToReturnTo == MenuState.None)
				menuToReturnTo = MenuStates.MS.currentState;

			bLeftApp = true;
		}
		else
		{
			// we are coming back to the app

			if (bLeftApp && focusStatus)
			{
				bLeftApp = false;

				GoBack();
			}

		}
	}
		
	// -------------------------------------------
	public void GoBack()
	{
		print("GoBack");

		// None means nothing is pending; this keeps focus regains and video-end calls from
		// switching screens twice.
		if (menuToReturnTo == MenuState.None)
			return;

		print("LeavingApp > GoBack > menuToReturnTo = " + menuToReturnTo);

		if (MenuStates.MS.currentState != menuToReturnTo)
		{
			MenuStates.MS.ChangeState(menuToReturnTo);
		}

		// only allow this function to execute once
		menuToReturnTo = MenuState.None;

	}

	// -------------------------------------------
	public void Continue()
	{
		Application.OpenURL (currentURL);
	}

	// -------------------------------------------
	public void GoToThisURL(string url)
	{
		// set URL to go to
		currentURL = url;

		// remember current state
		menuToReturnTo = MenuStates.MS.currentState;

		// Players 13 or older open the link at once; younger ones first see the LeavingApp
		// confirmation screen.
		if (iPlayerAge >= 13)
		{
			// if 13 or over, just continue
			Continue();
		}
		else
		{
			MenuStates.MS.ChangeState(MenuState.LeavingApp);
		}
	}
}
