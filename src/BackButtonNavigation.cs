/*
 * Maps the current menu state to the state the back button returns to, and asks MenuStates to
 * switch there. BBN is a static handle set in Awake. bStarter, set through SetStarter before the
 * screen is left, makes WhereToBuy, ScreenShot and VideoChooseCharacter return to Packs_Starter
 * instead of Packs. It is cleared after use. bDontReloadState is only written here, for other code
 * to read. Any state not listed does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackButtonNavigation : MonoBehaviour {

	public static BackButtonNavigation BBN;
	public bool bDontReloadState;
	public bool bStarter;

	void Awake(){
		BBN = this;
	}

	public void ChangeState () {
		
		MenuStates MS = MenuStates.MS;
		print ("ChangeState() = " +MS.name);
		// The destination depends on PackNavigation's flags. If both bPack and bSeries are true,
		// the change to Packs_Brand runs last.
		if (MS.currentState == MenuState.Packs_SubView) {
			print ("Packs_SubView");
			if (PackNavigation.PN.bPack) {
				MS.ChangeState (MenuState.Explore_Packs);
			}
			if (PackNavigation.PN.bSeries) {
				MS.ChangeState (MenuState.Packs_Brand);
			}

			return;
		}
		if (MS.currentState == MenuState.Packs_Brand) {
			print ("ViewBySeries");
			MS.ChangeState (MenuState.Explore_Packs);
			return;
		}
		if (MS.currentState == MenuState.Packs_Default) {
			print ("ViewByPackType");
			MS.ChangeState (MenuState.Packs_Brand);
			return;
		}
		if (MS.currentState == MenuState.Packs) {
			print ("ViewByPack");
			MS.ChangeState (MenuState.Packs_SubView);
			return;
		}
		if (MS.currentState == MenuState.Packs_Starter) {
			print ("ViewByPack");
			MS.ChangeState (MenuState.Explore_Packs);
			return;
		}
		if (MS.currentState == MenuState.WhereToBuy) {
			print ("View Pack");
			if (!bStarter) {
				MS.ChangeState (MenuState.Packs);
			} else if (bStarter == true) {
				MS.ChangeState (MenuState.Packs_Starter);
			}
			bStarter = false;
			return;
		}
		if (MS.currentState == MenuState.Share) {
			print ("share");
			// The share title is matched against exact uppercase strings. Any other title leaves
			// the state unchanged, although the method still returns.
			switch (Share.S.titleText.text) {
			case "MY COLLECTION":
				MS.ChangeState (MenuState.MyCollection);
				break;
			case "MY WISH LIST":
				MS.ChangeState (MenuState.WishList);
				break;
			}
			return;
		}
		if (MS.currentState == MenuState.ScreenShot) {
			print ("Packs");
			// This is true when returning to Packs and false when returning to Packs_Starter.
			bDontReloadState = !bStarter;

			if (!bStarter) {
				MS.ChangeState (MenuState.Packs);
			} else if (bStarter == true) {
				MS.ChangeState (MenuState.Packs_Starter);
			}
			bStarter = false;
			return;
		}
		if (MS.currentState == MenuState.VideoChooseCharacter) {
			print ("Packs");

			bDontReloadState = !bStarter;

			if (!bStarter) {
				MS.ChangeState (MenuState.Packs);
			} else if (bStarter == true) {
				MS.ChangeState (MenuState.Packs_Starter);
			}
			bStarter = false;
			return;
		}
		if (MS.currentState == MenuState.LoadingVideo) {
			print ("LoadingVideo");
			bDontReloadState = true;
			print("menu to return to =  " + LeavingApp.LA.menuToReturnTo.ToString());
			// Returns to the menu stored in LeavingApp, then resets the stored menu to None so a
			// later back press cannot reuse it.
			MS.ChangeState (LeavingApp.LA.menuToReturnTo);
			LeavingApp.LA.menuToReturnTo = MenuState.None;
			return;
		}
		if (MS.currentState == MenuState.ReleaseWaves) {
			print ("videos");
			MS.ChangeState (MenuState.Explore_Packs);
			return;
		}
	}

	public void SetStarter(){
		this.bStarter = true;

	}
}
