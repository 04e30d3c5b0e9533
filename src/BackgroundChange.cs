/*
 * Swaps a UI Image's sprite to match the menu state. On Home it picks a random character
 * background that differs from the previous one. With bFadeCharacters on, the Home backgrounds
 * cycle: 5 seconds after reaching Home, FadeCharacterImage sets the state to Off. Update then
 * fades the image to clear, swaps in a new random sprite, fades it back up, and schedules the next
 * fade. Leaving Home cancels any pending fade, and Update does nothing outside Home. currentState
 * and fTimer are the state shared between the invoke and Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundChange : MonoBehaviour {

	public Sprite[] sBackgrounds;
	public Sprite[] sMainBackgrounds;
	public Color cInitialColor;
	float fTimer;
	public UIState currentState;
	public Image myImage;

	public bool bFadeCharacters = false;
	public float fFadeMultiplier;
	public int lastCharacter;

	// Use this for initialization
	void Start () {
		MenuStates.MS.dOnChangeState += ChangeBackground;
		ChangeBackground (MenuStates.MS.currentState);

		if (bFadeCharacters) {
			currentState = UIState.Waiting;
			MenuStates.MS.dOnChangeState += StartFade;
			CancelInvoke ("FadeCharacterImage");
			Invoke ("FadeCharacterImage", 5);
		}
	}

	void ChangeBackground(MenuState state){
		// The draw happens for every state, but only Home uses it. The loop redraws until the pick
		// differs from lastCharacter, unless there is only one sprite. With lastCharacter at 0 and
		// several sprites, the first pick never lands on index 0.
		int ranCharacter = Random.Range (0, sMainBackgrounds.Length);


		while (ranCharacter == lastCharacter && sMainBackgrounds.Length > 1) {
			ranCharacter = Random.Range(0, sMainBackgrounds.Length);
		}

		switch (state) {

			case MenuState.Home :
				myImage.sprite = sMainBackgrounds[ranCharacter];
				lastCharacter = ranCharacter;
			break;
			case MenuState.Badges :
				// Most states use sBackgrounds[0] and MyCollection uses [1], so the array needs at
				// least two entries. States not listed keep the current sprite.
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.MyCollection :
				myImage.sprite = sBackgrounds[1];
			break;
			case MenuState.WishList :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.HelpLegal :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Explore_Intro :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Explore_HowToPlay :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Explore_Packs :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Packs_Default :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Packs_Brand :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Packs_SubView :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Packs :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Packs_Starter :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.WhereToBuy :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Scan :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Videos :
				myImage.sprite = sBackgrounds[0];
			break;
		}
	}

	/// <summary>
	/// Each arrival at Home restarts the 5-second countdown to the next fade. Any other state
	/// cancels the countdown.
	/// </summary>
	void StartFade(MenuState state){
		if (state == MenuState.Home) {
			CancelInvoke ("FadeCharacterImage");
			Invoke ("FadeCharacterImage", 5);
		} else {
			CancelInvoke ("FadeCharacterImage");
		}

	}

	void FadeCharacterImage(){
		currentState = UIState.Off;
	}

	void Update(){
		if (MenuStates.MS.currentState != MenuState.Home) {
			return;
		}
		if (currentState == UIState.Off) {
			// fTimer runs from 0 to 1 for each half of the fade. With fFadeMultiplier at 0.5, each
			// half takes 2 seconds.
			fTimer += Time.deltaTime * fFadeMultiplier;
			myImage.color = Color.Lerp (cInitialColor, Color.clear, fTimer);
			if (fTimer >= 1) {
				myImage.color = Color.clear;
				fTimer = 0;
				// The sprite is swapped while the image is fully transparent, so the change is not
				// visible.
				ChangeBackground(MenuState.Home);
				currentState = UIState.On;
			}
		}

		if (currentState == UIState.On) {
			fTimer += Time.deltaTime * fFadeMultiplier;
			myImage.color = Color.Lerp (Color.clear, cInitialColor, fTimer);
			if (fTimer >= 1) {
				myImage.color = cInitialColor;
				fTimer = 0;
				// Schedules the next fade now that the new background is fully shown.
				StartFade(MenuState.Home);
				currentState = UIState.Waiting;
			}
		}

	}
}
