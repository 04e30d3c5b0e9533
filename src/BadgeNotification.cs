using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BadgeNotification : MonoBehaviour {

	IList<Badge> currentBadge = new List <Badge>();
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
		currentBadge.Add (badgeToShow);
		print ("currentBadge count = " + currentBadge.Count);
		if (myRect.anchoredPosition == endPosition) {
			return;
		}
		if (currentBadge[0].Name != string.Empty) {
			string name = LanguageController.LC.GetBadgeTranslation (int.Parse(currentBadge[0].id)).Name;
			badgeName.text = name;

			badgeImage.sprite = Resources.Load<Sprite> ("Badges/" + currentBadge[0].Name);

			CancelInvoke ("Reset");
			Invoke ("Reset", 3);

			if (myRect != null) {
				bAnimate = true;
			}

		}
	}

	void Show(){
		if (currentBadge [0].Name != string.Empty) {
			string name = LanguageController.LC.GetBadgeTranslation (int.Parse(currentBadge[0].id)).Name;
			badgeName.text = name;

			badgeImage.sprite = Resources.Load<Sprite> ("Badges/" + currentBadge[0].Name);

			CancelInvoke ("Reset");
			Invoke ("Reset", 3);

			if (myRect != null) {
				bAnimate = true;
			}

		}
	}

	void TranslateText(){

		if (currentBadge.Count == 0) {
			return;
		}
		string name = LanguageController.LC.GetBadgeTranslation (int.Parse(currentBadge[0].id)).Name;
		badgeName.text = name;

	}

	void FixedUpdate(){

		if (bAnimate) {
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
		currentBadge.RemoveAt (0);
		if (currentBadge.Count > 0) {
			Show ();
		}
	}
}
