/*
 * Drives the series filter dropdown: toggling it or picking a series updates the label and raises
 * dOnFilterChanged, which the product display listens to. The label follows language changes, and
 * the menu closes when the parent UI hides.
 */
using UnityEngine;
using TMPro;

public class ShowAllMenu : MonoBehaviour {

	public delegate void DOnFilterChanged(Series series);
	public DOnFilterChanged dOnFilterChanged;

	public GameObject goMenu;

	public TextMeshProUGUI showAllText;

	public ShowUI parentUI;
	public Translation showAllTranslation;

    void Start()
    {
		if (parentUI != null)
		{
			parentUI.dOnHide += Hide;
		}

		LanguageController.LC.dOnChangeLanguage += TranslateText;

		TranslateText();
    }

	void TranslateText()
	{
		string stringTrans = LanguageController.LC.GetTranslation(showAllTranslation);
		showAllText.text = stringTrans;
	}

	public void Hide()
	{
		goMenu.SetActive(false);
	}

    public void ToggleMenu()
    {
        goMenu.SetActive(!goMenu.activeSelf);

		string stringTrans = LanguageController.LC.GetTranslation(showAllTranslation);
		showAllText.text = stringTrans;

		// Closing through the toggle resets the label to the translated show-all text and sends
		// Series.All, which clears any filter.
		if (goMenu.activeSelf == false)
		{
			if (dOnFilterChanged != null)
			{
				dOnFilterChanged(Series.All);
			}
		}
    }

	public void SetSeriesToShow(string series)
	{
		print("series = " + series);

		showAllText.text = EnumeratorHelp.EH.GetSeriesStringName(series);

		goMenu.SetActive(false);

		Series ser = EnumeratorHelp.EH.GetSeriesEnum(series);

		if (dOnFilterChanged != null)
		{
			dOnFilterChanged(ser);
		}
	}
}
