/*
 * Queues earned badges and shows them one at a time in a sliding banner. Show(Badge) appends the
 * badge and, unless the banner already rests at endPosition, fills the name and image from the
 * queue head and starts the slide. Reset runs 3 seconds later: it snaps the banner back, drops the
 * head, and shows the next badge if there is one. FixedUpdate moves the banner along animCurve.
 * The queue head is always the badge on display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BadgeNotification : MonoBehaviour {

	IList<Badge> badgeQueue = new List <Badge>();
	public Text badgeName;
	public Image badgeImage;

	public RectTransform myRect;

	public Vector2 startPosition;
	float timer;
	public bool bAnimate;

	public Vector2 endPosition;


	public AnimationCurve animCurve;

	// Use this for initialization
	void Start () {
		LanguageController.LC.dOnChangeLanguage += TranslateText;
	}

	public void Show(Badge badgeToShow){
		badgeQueue.Add (badgeToShow);
		print ("badgeQueue count = " + badgeQueue.Count);
		// While the banner sits at endPosition, a new badge only waits in the queue, and Reset
		// shows it later.
		if (myRect.anchoredPosition == endPosition) {
			return;
		}
		if (badgeQueue[0].Name != string.Empty) {
			string name = LanguageController.LC.GetBadgeTranslation (int.Parse(badgeQueue[0].id)).Name;
			badgeName.text = name;

			badgeImage.sprite = Resources.Load<Sprite> ("Badges/" + badgeQueue[0].Name);

			CancelInvoke ("Reset");
			Invoke ("Reset", 3);

			if (myRect != null) {
				bAnimate = true;
			}

		}
	}

	void Show(){
		if (badgeQueue [0].Name != string.Empty) {
			string name = LanguageController.LC.GetBadgeTranslation (int.Parse(badgeQueue[0].id)).Name;
			badgeName.text = name;

			badgeImage.sprite = Resources.Load<Sprite> ("Badges/" + badgeQueue[0].Name);

			CancelInvoke ("Reset");
			Invoke ("Reset", 3);

			if (myRect != null) {
				bAnimate = true;
			}

		}
	}

	void TranslateText(){

		if (badgeQueue.Count == 0) {
			return;
		}
		// On a language change, re-translates the name of the badge at the queue head.
		string name = LanguageController.LC.GetBadgeTranslation (int.Parse(badgeQueue[0].id)).Name;
		badgeName.text = name;

	}

	void FixedUpdate(){

		if (bAnimate) {
			// timer passes 1 after about a third of a second. animCurve shapes the motion between
			// the start and end positions.
			timer += Time.deltaTime * 3f;
			myRect.anchoredPosition = Vector2.Lerp (startPosition, endPosition, animCurve.Evaluate(timer));
			if (timer > 1f) {
				myRect.anchoredPosition = endPosition;
				timer = 0;
				bAnimate = false;
			}
		}
	}

	public void Reset(){
		CancelInvoke ("Reset");
		myRect.anchoredPosition = startPosition;
		// Removes the head, which is the badge that was just shown.
		badgeQueue.RemoveAt (0);
		if (badgeQueue.Count > 0) {
			Show ();
		}
	}
}
