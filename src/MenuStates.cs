/*
 * Singleton that holds the current menu state and notifies listeners in two steps. ChangeState
 * sets currentState and raises only dOnLoadBefore. Listeners of dOnChangeState and dOnLoadAfter
 * hear nothing until ExecuteStateChange or AfterLoad is called, so a transition needs one of these
 * calls to finish. The int overload maps UI indices 0 to 23 onto MenuState values and adds a
 * Scan-scene substitution and a transition sound.
 */
using UnityEngine;

public class MenuStates : MonoBehaviour {

	public static MenuStates MS;

	public delegate void DOnChangeState(MenuState state);
	public DOnChangeState dOnChangeState;

	public delegate void DOnLoadAnimation();
	public DOnLoadAnimation dOnLoadBefore;
	public DOnLoadAnimation dOnLoadAfter;

	public MenuState currentState;


	void Awake()
	{
		MS = this;
	}

	// -------------------------------------------
	public void ChangeStateFX(int state, bool fx)
	{
	}

	// -------------------------------------------
	public void ChangeState (int state)
	{
		// in the Scan scene, swap a SubView for the Scan version
		if(Application.loadedLevelName == "Scan" 
		   && state == (int)MenuState.Packs_SubView)
		{
			print ("Trying to go to SubView");
			state = (int)MenuState.Packs_SubView_Scan;
		}

		// if coming from the Home Menu, play the change sound
		if (currentState == MenuState.Home)
			ChangeSceneSound();

		print("ChangeState = " + state);
		// Any int outside 0 to 23 changes no state, though the sound above may already have
		// played.
		switch (state)
		{
			case 0:
				ChangeState(MenuState.Home);
				// Case 0 plays the sound itself, in addition to the check above for leaving Home.
				ChangeSceneSound();
				break;
			case 1:
				ChangeState(MenuState.Badges);
				break;
			case 2:
				ChangeState(MenuState.MyCollection);
				break;
			case 3:
				ChangeState(MenuState.WishList);
				break;
			case 4:
				ChangeState(MenuState.HelpLegal);
				break;
			case 5:
				ChangeState(MenuState.Explore_Intro);
				break;
			case 6:
				ChangeState(MenuState.Explore_HowToPlay);
				break;
			case 7:
				ChangeState(MenuState.Explore_Packs);
				break;
			case 8:
				ChangeState(MenuState.Packs_Default);
				break;
			case 9:
				ChangeState(MenuState.Packs_Brand);
				break;
			case 10:
				ChangeState(MenuState.Packs_SubView);
				break;
			case 11:
				ChangeState(MenuState.Packs);
				// Case 11 also runs BadgeManager's pack badge check right after the state is set.
				BadgeManager.BM.BadgeViewPackCheck();
				break;
			case 12:
				ChangeState(MenuState.Packs_Starter);
				break;
			case 13:
				ChangeState(MenuState.WhereToBuy);
				break;
			case 14:
				ChangeState(MenuState.Scan);
				break;
			case 15:
				ChangeState(MenuState.Videos);
				break;
			case 16:
				ChangeState(MenuState.Badges_Requirements);
				break;
			case 17:
				ChangeState(MenuState.LeavingApp);
				break;
			case 18:
				ChangeState(MenuState.LoadingVideo);
				break;
			case 19:
				ChangeState(MenuState.Share);
				break;
			case 20:
				ChangeState(MenuState.ScreenShot);
				break;
			case 21:
				ChangeState(MenuState.VideoChooseCharacter);
				break;
			case 22:
				ChangeState(MenuState.ReleaseWaves);
				break;
			case 23:
				ChangeState(MenuState.Intro);
				break;
		}
		
	}

	// -------------------------------------------
	public void ChangeState (MenuState state)
	{
		print("ChangeState with state = " + state);
		currentState = state;

		// dOnChangeState is not raised here; ExecuteStateChange raises it.
		if (dOnLoadBefore != null)
			dOnLoadBefore();
	}

	// -------------------------------------------
	public void ExecuteStateChange ()
	{

		// Uses the state stored by the last ChangeState call, then raises the after-load event.
		if (dOnChangeState != null)
			dOnChangeState(currentState);

		if (dOnLoadAfter != null)
			dOnLoadAfter();
	}

	public void AfterLoad ()
	{
		print ("AfterLoad = " + currentState.ToString());
		if (dOnLoadAfter != null)
			dOnLoadAfter();
	}
	
	// -------------------------------------------
	void ChangeSceneSound()
	{
		// Float Random.Range includes both ends, so the pitch lies from 0.75 to 2.0.
		float randPitch = Random.Range(0.75f, 2.0f);
		SoundController.SC.PlayOptions("screen_change", 0.55f, randPitch);
	}

}
