using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A brand tile: shows the series logo and translated name, and opens that brand's packs.
/// </summary>
public class SeriesObject : MonoBehaviour {

	public Series mySeries;

	public Image logoImage;
	public Text tName;

	public void Initialize()
	{
		logoImage.sprite = Resources.Load<Sprite>("Logos/" + mySeries.ToString());
		logoImage.preserveAspect = true;

		tName.text = LanguageController.LC.GetBrandTranslation(EnumeratorHelp.EH.GetSeriesStringName(mySeries));
	}

	public void ChangeState(int num)
	{
		print("ChangeState = " + num);

		PackNavigation.PN.SetSeriesType((int)mySeries);

		MenuStates.MS.ChangeState(num);
	}
}
