/*
 * Rewrites a translated label so that the text around a slash breaks onto two lines. It runs once
 * on enable and again whenever the translation reports finished text.
 */
using UnityEngine;

public class BuildRebuildTextSplit : MonoBehaviour {

    public TranslateText myTranslation;
    public UnityEngine.UI.Text myText;

	void OnEnable () {

        myTranslation.dOnDoneTranslating += Split;

        Split(myText.text);
    }

    void OnDisable () {

        myTranslation.dOnDoneTranslating -= Split;
    }

    void Split(string translatedText)
    {
        // Text without a slash, or already split, is left alone, so repeated calls change nothing.
        // Only the first two slash-separated parts are kept.
        if (!translatedText.Contains("/") || translatedText.Contains(" /\n"))
            return;

        string[] arrFromTranslation = translatedText.Split('/');

        myText.text = arrFromTranslation[0] + " /\n" + arrFromTranslation[1];
    }
}
