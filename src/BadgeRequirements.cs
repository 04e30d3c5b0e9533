/*
 * Gives a badge requirements window a static BR handle, with currentBadge and text fields.
 * CloseWindow returns to the Badges menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeRequirements : MonoBehaviour {

	public static BadgeRequirements BR;
	public Badge currentBadge;

	public Text tName;
	public Text tDescription;


	void Awake(){
		BR = this;
	}

	void OnEnable(){
		if (currentBadge == null) {
			return;
		}

	}

	public void CloseWindow(){
		MenuStates.MS.ChangeState (MenuState.Badges);
	}
}
