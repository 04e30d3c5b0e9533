/*
 * After each language change, lets every label auto-size. On the next frame it sets all of them to
 * the smallest resulting size and turns auto-sizing off, so the group shares one font size.
 */
using UnityEngine;
using TMPro;

public class TextGroupSize : MonoBehaviour {

    public TextMeshProUGUI[] tmpObjects;

    void Start () {

        LanguageController.LC.dOnChangeLanguage += SetSize;
    }

    void SetSize()
    {
        foreach (TextMeshProUGUI txt in tmpObjects)
            txt.enableAutoSizing = true;

        Invoke("SetSizes", 0f);
    }
	
	void SetSizes () {

        float fontSize = 1000f;

        foreach (TextMeshProUGUI txt in tmpObjects)
        {
            if (txt.fontSize < fontSize)
                fontSize = txt.fontSize;
        }

        foreach (TextMeshProUGUI txt in tmpObjects)
        {
            txt.enableAutoSizing = false;

            txt.fontSize = fontSize;
        }
    }
}
