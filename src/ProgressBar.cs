/*
 * Shows progress as an image fill from 0 to 1 and as a got/total text, such as 3/10.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {

	public Image fillImage;
	public Text tProgress;

	// progress runs from 0 to 1
	public void SetProgress(float progress)
	{
		fillImage.fillAmount = progress;
	}

	public void SetProgressText(int got, int total)
	{
		tProgress.text = got + "/" + total;
	}
}
