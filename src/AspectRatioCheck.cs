/*
 * Hides its GameObject on screens narrower than an aspect ratio of 1.59, except in the two pack
 * states, where it always stays visible. It re-checks each time it is enabled and each time
 * AspectUtility reports an aspect change.
 */
using UnityEngine;

public class AspectRatioCheck : MonoBehaviour {

	// In Awake, as OnEnable may turn the object off before Start runs.
	void Awake () {
		if (AspectUtility.AU != null) {
			AspectUtility.AU.dOnAspectChanged += CheckRatio;
		}
	}

	void OnEnable(){
		CheckRatio ();
	}

	void CheckRatio(){
		if (MenuStates.MS == null) {
			return;
		}

		if (MenuStates.MS.currentState == MenuState.Packs_Starter || MenuStates.MS.currentState == MenuState.Packs) {
			gameObject.SetActive (true);
			return;
		}
		print ("camera aspect ratio = " + Camera.main.aspect);
		float aspect = Camera.main.aspect;
		// Example: 16:9 gives 1.78, so the object is shown. 4:3 gives 1.33, so it is hidden.
		if (aspect < 1.59f) {
			gameObject.SetActive (false);	
		} else {
			gameObject.SetActive (true);	
		}
	}

}
