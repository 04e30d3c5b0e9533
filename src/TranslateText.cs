/*
 * Fills a UI Text and/or a TextMeshPro label with a string from LanguageController, and refills it
 * on every language change. myType picks the lookup: a numbered UI entry, a series brand name or a
 * pack name. Other types leave the text empty. The handler is subscribed in OnEnable when the
 * controller exists, otherwise in Start, and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class TranslateText : MonoBehaviour {

	// events
	public delegate void DOnDoneTranslating(string translatedText);
	public DOnDoneTranslating dOnDoneTranslating;

	// inspector
	public TranslateType myType;
	public Translation myTranslation;
	public Series mySeries;
	public string packName;
	public Text myText;
	public TextMeshProUGUI myTMPText;
	public bool bAllCaps;

	// privates
	bool bAddedDelegate;

	// -------------------------------------------
	void OnEnable ()
	{
		// If the controller is not registered yet, translation is retried on a later frame.
		// Translate does nothing while LC is still null.
		if (LanguageController.LC == null)
			Invoke("Translate", 0.0f);

		if (LanguageController.LC != null)
		{
			Translate();

			LanguageController.LC.dOnChangeLanguage += Translate;
			bAddedDelegate = true;
		}

	}

	// -------------------------------------------
	void Start ()
	{
		
		// Covers the case where OnEnable ran before LC existed. bAddedDelegate prevents a second
		// subscription when OnEnable already added one. LC must be set by now.
		if (!bAddedDelegate)
		{
			LanguageController.LC.dOnChangeLanguage += Translate;
			bAddedDelegate = true;
		}
		
	}

	// -------------------------------------------
	void OnDisable ()
	{
	
		if (LanguageController.LC != null)
		{
			LanguageController.LC.dOnChangeLanguage -= Translate;
			bAddedDelegate = false;
		}

	}

	// -------------------------------------------
	void Translate ()
	{
		if (LanguageController.LC != null)
		{
			string textToTranslate = string.Empty;

			switch (myType)
			{
				case TranslateType.UIText:
					textToTranslate = LanguageController.LC.GetTranslation(myTranslation);
					break;
					
				case TranslateType.Brand:
					textToTranslate = LanguageController.LC.GetBrandTranslation(EnumeratorHelp.EH.GetSeriesStringName(mySeries));
					break;
					
				case TranslateType.Pack:
					textToTranslate = LanguageController.LC.GetPackTranslation(packName);
					break;
			}

			// Upper-casing happens after the lookup, so the raised event carries the upper-cased
			// text.
			if (bAllCaps)
				textToTranslate = textToTranslate.ToUpper();

			if (myText != null)
				myText.text = textToTranslate;

			if (myTMPText != null)
				myTMPText.text = textToTranslate;

			// done translating, tell the delegates
			if (dOnDoneTranslating != null)
				dOnDoneTranslating(textToTranslate);
		}
	}
}
