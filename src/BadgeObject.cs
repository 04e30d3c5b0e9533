/*
 * One badge tile in a grid. Initialize shows the badge sprite, and while the badge is not
 * completed it shows the lock icon and tints the sprite with the locked colour. Tapping calls
 * ChangeState, which stores the badge as BadgeManager's currentBadge and opens BadgeDetails. The
 * visibility callbacks hide the image while it is off camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeObject : MonoBehaviour {

	public Badge myBadge;

	public bool bDead;

	public Image myImage;
	public Image lockImage;

	public void Initialize(){

		lockImage.enabled = !myBadge.bCompleted;
		myImage.sprite = myBadge.badgeImage;

		if (lockImage.enabled) {
			myImage.color = ColorManager.CM.badgeLockedColor;
		}

	}

	public void Initialize(Badge newBadge){

		myBadge = newBadge;

		lockImage.enabled = !myBadge.bCompleted;
		myImage.sprite = myBadge.badgeImage;

		// The colour is set only for a locked badge. A completed badge keeps the image's existing
		// colour.
		if (lockImage.enabled) {
			myImage.color = ColorManager.CM.badgeLockedColor;
		}

	}

	void OnBecameVisible(){
		myImage.enabled = true;
	}

	void OnBecameInvisible(){
		myImage.enabled = false;
	}

	public void ChangeState(){
		print ("ChangeState");
		BadgeManager.BM.currentBadge = myBadge;
		MenuStates.MS.ChangeState (MenuState.BadgeDetails);
	}

	void Die(){
		// Destroys the tile only while bDead is false.
		if (bDead) {
			return;
		}
		Destroy (this.gameObject);
	}

}
