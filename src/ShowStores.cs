/*
 * Country filter dropdown reached through a static reference set in Awake. Choosing an entry
 * labels the button with that name, closes the menu and raises dOnFilterChanged with the matching
 * Country.
 */
using UnityEngine;
using TMPro;

public class ShowStores : MonoBehaviour
{
	public static ShowStores SS;

	public delegate void DOnFilterChanged(Country country);
	public DOnFilterChanged dOnFilterChanged;

	public GameObject goMenu;

	public TextMeshProUGUI showAllText;

	public ShowUI parentUI;

	void Awake()
	{
		SS = this;
	}

	void Start()
	{
		if (parentUI != null)
		{
			parentUI.dOnHide += Hide;
		}
	}

	public void Hide()
	{
		goMenu.SetActive(false);
	}

	public void ToggleMenu()
	{
		goMenu.SetActive(!goMenu.activeSelf);
		showAllText.text = "Country";

		// Closing through the toggle resets the label to "Country" and reports USA as the default.
		if (goMenu.activeSelf == false)
		{
			if (dOnFilterChanged != null)
			{
				dOnFilterChanged(Country.USA);
			}
		}
	}

	public void SetSeriesToShow(string country)
	{
		print("country = " + country);

		showAllText.text = country;

		goMenu.SetActive(false);

		Country cont = EnumeratorHelp.EH.GetCountryEnum(country);

		if (dOnFilterChanged != null)
		{
			dOnFilterChanged(cont);
		}
	}
}
