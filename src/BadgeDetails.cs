/*
 * Fills the badge detail panel from BadgeManager's currentBadge, which BadgeObject sets before
 * switching to the BadgeDetails state. It refreshes on every enable and every language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeDetails : MonoBehaviour {

	public Badge currentBadge;
	public Text badgeName;
	public Text badgeRequirements;
	public Image badgeImage;

	// Use this for initialization
	void OnEnable () {
		Show ();
	}

	void Start(){
		LanguageController.LC.dOnChangeLanguage += Show;
	}
	
	public void Show () {
		if (BadgeManager.BM != null) {
			currentBadge = BadgeManager.BM.currentBadge;
			// A badge with an empty Name is skipped, leaving the previous contents in place. The
			// id is parsed as an int for the translation lookup, and the sprite is loaded from
			// Resources/Badges by Name.
			if (currentBadge.Name != string.Empty) {
				BadgeTranslation trans = LanguageController.LC.GetBadgeTranslation (int.Parse (currentBadge.id));
				badgeName.text = trans.Name;

				if (badgeRequirements != null) {
					badgeRequirements.text = trans.Description;
				}

				badgeImage.sprite = Resources.Load<Sprite> ("Badges/" + currentBadge.Name);
			}
		}
	}
}
