/*
 * Holds every badge and its completion flag, and awards badges. Each Badge* check method scans the
 * badges array for uncompleted badges of one BadgeType whose condition now holds. It passes each
 * of them to ShowNotificationBanner, which marks the badge done, saves it in PlayerPrefs under the
 * badge name, and queues it on the notification banner. ShowNotificationBanner then tests whether
 * all the other badges are done, to award the Complete badge. Completion flags are reloaded from
 * PlayerPrefs on every enable. BM is a static handle that persists across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BadgeManager : MonoBehaviour {

	public delegate void DOnFanOfSeriesCheck();
	public DOnFanOfSeriesCheck dOnFanOfSeriesCheck;
	
	public static BadgeManager BM;

	public Badge currentBadge;

	public BadgeNotification notificationBanner;

	public int scanAmount;

	public GameObject goRewardButton;
	 public Badge[] badges;

	void Awake(){
		BM = this;
		DontDestroyOnLoad (this);
	}

	void OnEnable(){
		foreach (Badge myBadge in badges) {
			
			// A missing key reads as 0, so an unsaved badge becomes not completed. Values other
			// than 0 or 1 leave the flag as it was.
			int badgeBool = PlayerPrefs.GetInt (myBadge.Name);
			switch (badgeBool) {
			case 0:
				myBadge.bCompleted = false;
				break;
			case 1:
				myBadge.bCompleted = true;
				break;
			}
		}

	}

	void OnLevelWasLoaded(){
		// After a scene load, another object named BadgeManager is destroyed and BM is pointed
		// back at this one. GameObject.Find returns a single match, and if that match is this
		// object nothing happens.
		GameObject goBadgeManager = GameObject.Find ("BadgeManager");
		if (goBadgeManager != null && goBadgeManager != this.gameObject) {
			Destroy (goBadgeManager);
			BM = this;
		}
	}

	/// <summary>
	/// Builds a new list holding the same Badge references, so callers can add or remove entries
	/// without changing the array.
	/// </summary>
	public IList<Badge> GetMyBadges(){

		IList <Badge> newBadges = new List<Badge> ();

		foreach (Badge badge in badges) {
			newBadges.Add (badge);
		}

		return newBadges;

	}

	public void ShowNotificationBanner(Badge badge){

		// The early return for completed badges means each badge is saved and announced only once.
		if (badge.bCompleted) {
			return;
		}
		badge.bCompleted = true;
		PlayerPrefs.SetInt( badge.Name, 1);
		currentBadge = badge;
		notificationBanner.Show (currentBadge);
		// BadgeCompleteCheck can call back into this method for the Complete badge. The early
		// return above stops that badge from being awarded twice.
		BadgeCompleteCheck ();
	}

	public void BadgeCollectionCheck(){

		int collectionCount = ProductManager.PM.GetCollectionAmount ();
		foreach (Badge badge in badges) {
			if (badge.badgeType == BadgeType.Collection) {
				// Example: with 10 items collected, Collection badges needing 5 and 10 are awarded
				// and one needing 20 is not.
				if (collectionCount >= badge.amount) {
					if (!badge.bCompleted) {
							ShowNotificationBanner (badge);
					}
				}
			}
		}

	}

	public void BadgeWishlistCheck(){

		int wishCount = ProductManager.PM.GetWishlistAmount ();
		foreach (Badge badge in badges) {
			if (badge.badgeType == BadgeType.Wishlist) {
				if (wishCount >= badge.amount) {
					if (!badge.bCompleted) {

						ShowNotificationBanner (badge);
					}
				}
			}
		}
	}

	public void BadgeFanOfSeriesCheck(){
		// Reads the series from PackNavigation's current pack; the overload below takes the series
		// directly. Both raise dOnFanOfSeriesCheck after awarding, so the add-to-collection
		// banners refresh.
		Series mySeries = PackNavigation.PN.currentPack.series;

		print ("BadgeFanOfSeriesCheck = " + mySeries.ToString ());
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.FanOfSeries) {
					if (badge.series == mySeries) {
						ShowNotificationBanner (badge);
					}
				}
			}
		}
		if (dOnFanOfSeriesCheck != null) {
			dOnFanOfSeriesCheck ();	
		}
	}

	public bool FanOfSeriesBannerCheck(Series series){
		print ("FanOfSeriesBannerCheck = " + series.ToString ());
		foreach (Badge badge in badges) {
			if (badge.bCompleted && badge.badgeType == BadgeType.FanOfSeries) {
				if (badge.series == series) {
					return true;
				}
			}
		}
		return false;
	}

	public void BadgeFanOfSeriesCheck(Series mySeries){
		print ("BadgeFanOfSeriesCheck = " + mySeries.ToString ());
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.FanOfSeries) {
					if (badge.series == mySeries) {
						ShowNotificationBanner (badge);
					}
				}
			}
		}
		if (dOnFanOfSeriesCheck != null) {
			dOnFanOfSeriesCheck ();	
		}
	}

	public void BadgeScanCheck(){

		// scanAmount is counted in memory only and is not written to PlayerPrefs here. Example: a
		// Scan badge with amount 3 is awarded on the third call.
		scanAmount++;
		print ("BadgeScanCheck = " + scanAmount);
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.Scan) {
					if (badge.amount <= scanAmount) {
						ShowNotificationBanner (badge);
					}
				}
			}
		}
	
	}

	public void BadgeWatchVideoCheck(string nameOfVideo){
		print ("BadgeWatchVideoCheck = " + nameOfVideo);
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.WatchVideo) {
					if (badge.additionalInfo == nameOfVideo) {
						ShowNotificationBanner (badge);
					}
				}
			}
		}

	}

	public void BadgePushNotificationCheck(){
		print ("BadgePushNotificationCheck");
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.PushNotification) {
					// Every uncompleted PushNotification badge is awarded in one call.
					ShowNotificationBanner (badge);
				}
			}
		}

	}

	public void BadgeShareCheck(){
		string title = Share.S.titleText.text;
		print ("BadgeShareCheck = " +title);
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.Share) {
					// A Share badge's additionalInfo must exactly equal the Share screen's title
					// text.
					if (badge.additionalInfo == title) {
						ShowNotificationBanner (badge);
					}
				}
			}
		}

	}

	public void BadgeSharePackCheck(){
		foreach (Badge badge in badges) {
			if (!badge.bCompleted) {
				if (badge.badgeType == BadgeType.Share) {
					if (badge.additionalInfo == "Pack") {
						ShowNotificationBanner (badge);
					}
				}
			}
		}
	}

	public void BadgeViewPackCheck(){
		foreach (Badge badge in badges) {
			if (badge.badgeType == BadgeType.ViewPack) {
				if (!badge.bCompleted) {
					ShowNotificationBanner (badge);
				
				}
			}
		}
	}

	/// <summary>
	/// The Complete badge is left out of the all-done test. If several exist, the last one in the
	/// array is the one awarded.
	/// </summary>
	public void BadgeCompleteCheck(){
			bool bAllCompleted = true;
			Badge completeBadge = null;
			foreach (Badge badge in badges) {
				if (badge.badgeType == BadgeType.Complete) {
				completeBadge = badge;
			}
			if (badge.badgeType != BadgeType.Complete) {

				if (!badge.bCompleted) {
					bAllCompleted = false;
				}
			}
		}
			if (bAllCompleted) {
				ShowNotificationBanner (completeBadge);
			}

	}

	public bool AllCompleted(){
		bool bAllCompleted = true;
		foreach (Badge badge in badges) {
			if (badge.badgeType != BadgeType.Complete) {
				
				if (!badge.bCompleted) {
					bAllCompleted = false;
				}
			}
		}
		return bAllCompleted;
	}

	/// <summary>
	/// This count includes the Complete badge, unlike AllCompleted.
	/// </summary>
	public int GetCollectedAmount(){
		int amount = 0;
		foreach (Badge _badge in badges) {
			if (_badge.bCompleted) {
				amount++;
			}
		}
		return amount;
	}

	public float GetCollectionPercentage(){
		float amount = 0;
		foreach (Badge _badge in badges) {
			if (_badge.bCompleted) {
				amount++;
			}
		}
		// Float division of completed badges over all badges. Example: 3 of 12 gives 0.25.
		return amount / GetMyBadges ().Count;
	}
}
