using UnityEngine;

/// <summary>
/// Turns its panel on and off; with a MenuStateDelegate it follows the menu state.
/// </summary>
public class ShowUI : MonoBehaviour {

	public delegate void DOnShowUI();
	public DOnShowUI dOnHide;

	public MenuStateDelegate MSD;
	public GameObject goPanel;

	void Awake()
	{
		if (MSD != null)
		{
			MSD.dOnShow += Show;
			MSD.dOnHide += Hide;
		}
	}

	public void Show()
	{
		goPanel.SetActive(true);
	}

	public void Hide()
	{
		goPanel.SetActive(false);

		if (dOnHide != null)
			dOnHide();
	}
}
