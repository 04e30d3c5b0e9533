/*
 * Shows a banner inviting the player to add a pack to their collection while the pack's series has
 * no completed fan-of-series badge, and hides it once one exists. The bScanScene flag picks which
 * pack is read: the one selected in pack navigation, or the one from the scan results. OnEnable
 * subscribes the matching check to BadgeManager's fan-of-series event and runs it once straight
 * away. OnDisable removes the handler chosen by the current bScanScene value. Language changes
 * re-run TranslateText so the banner text follows the selected language.
 */
using UnityEngine;
using TMPro;

public class AddToCollectionBanner : MonoBehaviour {

	public TextMeshProUGUI bannerText;
	public GameObject goBanner;
	public bool bScanScene = false;

	public Translation addToUnlockTrans;

	// Use this for initialization
	void Start () {
		LanguageController.LC.dOnChangeLanguage += TranslateText;

	}

	void OnEnable(){
		if (!bScanScene) {
			if (BadgeManager.BM != null) {
				BadgeManager.BM.dOnFanOfSeriesCheck += ShowBadgeCheck;
			}
			ShowBadgeCheck ();
		} else if (bScanScene == true) {
			if (BadgeManager.BM != null) {
				BadgeManager.BM.dOnFanOfSeriesCheck += ShowBadgeCheckScanScene;
			}
			ShowBadgeCheckScanScene ();
		}
	}

	void OnDisable(){
		if (!bScanScene) {
			if (BadgeManager.BM != null) {
				BadgeManager.BM.dOnFanOfSeriesCheck -= ShowBadgeCheck;
			}
		} else if (bScanScene == true) {
			if (BadgeManager.BM != null) {
				BadgeManager.BM.dOnFanOfSeriesCheck -= ShowBadgeCheckScanScene;
			}
		}
	}

	void ShowBadgeCheck(){
		print ("ShowBadgeCheck");
		if (PackNavigation.PN == null) {
			return;
		}

		if (BadgeManager.BM == null) {
			return;
		}

		Series series = PackNavigation.PN.currentPack.series;
		// FanOfSeriesBannerCheck returns true only when a completed FanOfSeries badge matches this
		// series, so false means the banner is shown.
		bool bFan = BadgeManager.BM.FanOfSeriesBannerCheck (series);
		if (!bFan) {
			TranslateText ();
			goBanner.SetActive (true);
		} else if (bFan == true) {
			goBanner.SetActive (false);
		}



	}

	void TranslateText(){



		// Fills the "[xyz]" placeholder in the translated template with the series name. When both
		// PackNavigation and ScanResults_Scan exist, the scanned pack wins because its replacement
		// runs second and overwrites packName. When neither exists, the banner text becomes empty.
		string translation = LanguageController.LC.GetTranslation (addToUnlockTrans);
		string packName = string.Empty;
		if (PackNavigation.PN != null) {
			packName = translation.Replace ("[xyz]", EnumeratorHelp.EH.GetSeriesStringName (PackNavigation.PN.currentPack.series));
		}
		if (ScanResults_Scan.SRS != null) {
			packName = translation.Replace ("[xyz]", EnumeratorHelp.EH.GetSeriesStringName (ScanResults_Scan.SRS.myPack.series));
		}
		bannerText.text = packName;
	
	}

	void ShowBadgeCheckScanScene(){
		print ("ShowBadgeCheckScanScene");
		if (ScanResults_Scan.SRS == null) {
			return;
		}
		if (BadgeManager.BM == null) {
			return;
		}
		// Same decision as ShowBadgeCheck, but it reads the series of the scanned pack instead of
		// the navigated one.
		Series series = ScanResults_Scan.SRS.myPack.series;
		bool bFan = BadgeManager.BM.FanOfSeriesBannerCheck (series);
		if (!bFan) {
			TranslateText ();
			goBanner.SetActive (true);
		} else if (bFan == true) {
			goBanner.SetActive (false);
		}
	}
}
