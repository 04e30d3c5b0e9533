/*
 * Shows the release poster for the active language and reloads it on every language change.
 */
using UnityEngine;

public class ReleaseWaveSwitch : MonoBehaviour {


	// inspector
	public UnityEngine.UI.Image myImage;

	// -------------------------------------------
	void Start ()
	{
	
		// Needs LanguageController.LC set in Awake; OnDestroy removes the handler.
		LanguageController.LC.dOnChangeLanguage += ShowImage;

		ShowImage();
	
	}

	// -------------------------------------------
	void OnDestroy ()
	{
		// LanguageController.LC must still be set when this object is destroyed.
		LanguageController.LC.dOnChangeLanguage -= ShowImage;
	}

	// -------------------------------------------
	void ShowImage()
	{
		print ("ShowImage");

		string languageString = LanguageController.LC.currentLanguage.ToString();
		print ("languageString = " + languageString);
		// The path ends in the Language enum name, for example Wallpapers/Release_Poster_German. A
		// missing resource makes Resources.Load return null, which clears the sprite.
		myImage.sprite = Resources.Load<Sprite>("Wallpapers/Release_Poster_" + languageString);


	}
}
