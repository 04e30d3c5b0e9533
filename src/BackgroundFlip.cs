/*
 * Sets a UI Image's sprite from the menu state, once at Start and again on every state change.
 * MyCollection shows sBackgrounds[1] and every other listed state shows sBackgrounds[0]. A state
 * that is not listed keeps whatever sprite was set last.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundFlip : MonoBehaviour {

	public Sprite[] sBackgrounds;
	public Image myImage;


	// Use this for initialization
	void Start () {
		MenuStates.MS.dOnChangeState += ChangeBackground;
		ChangeBackground (MenuStates.MS.currentState);
	}

	void ChangeBackground(MenuState state){
		// The MyCollection case reads index 1, so sBackgrounds needs at least two entries.
		switch (state) {

			case MenuState.Home :
				myImage.sprite = sBackgrounds[0];
			break;
			case MenuState.Badges :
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

}
