/*
 * Downloads a text file holding messages for six languages, splits it into per-language fields,
 * and shows the one that matches the current language. Each language block sits between markers
 * such as _English_Begin_ and _English_End_. Inside a block, the first line is the message and the
 * second is the address that OpenWebsite opens. OnEnable downloads only while textToDisplay is
 * still empty, and textToDisplay is set only once a non-empty message has been shown. dOnHasText
 * tells listeners that text exists. Language changes re-run DisplayText from the stored messages
 * without downloading again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AlertFromServer : MonoBehaviour {

	public delegate void DOnHasText();
	public DOnHasText dOnHasText;
	public Text tTextToDisplay;
	public TextMeshProUGUI tmpTextToDisplay;
	public string textToDisplay;
	public string websiteToOpen;
	public ShowUI showUI;

	public string englishMessage;
	public string spanishMessage;
	public string danishMessage;
	public string frenchMessage;
	public string germanMessage;
	public string dutchMessage;



	// Use this for initialization

	void OnEnable () {
		if (textToDisplay == string.Empty) {
			GetTextFromServer ();
		}
		if (textToDisplay != string.Empty && dOnHasText != null) {
			dOnHasText ();
		}
	}

	void Start(){
		LanguageController.LC.dOnChangeLanguage += DisplayText;

	}



	public void GetTextFromServer(){
		string url = "http://fw3.alerts.example/dimensions.txt";
		print ("url = " + url);
		// The coroutine yields on this request until the download finishes, then parses the
		// result.
		WWW www = new WWW (url);
		StartCoroutine (WaitForConnection (www));

	}

	IEnumerator WaitForConnection(WWW www){

		yield return www;

		// A failed or empty download only logs the error, so every stored message keeps its
		// earlier value.
		if (www.text != string.Empty) {
			Debug.Log ("text from alertbox = " + www.text);

				englishMessage = SeparateByLanguage ("English", www.text);
				spanishMessage = SeparateByLanguage ("Spanish", www.text);
				danishMessage = SeparateByLanguage ("Danish", www.text);
				frenchMessage = SeparateByLanguage ("French", www.text);
				germanMessage = SeparateByLanguage ("German", www.text);
				dutchMessage = SeparateByLanguage ("Dutch", www.text);
				DisplayText ();
		} 
		if (www.text == string.Empty) {
			print ("www.error = " + www.error);

		}


	}

	void DisplayText(){

		string currentMessage = string.Empty;
		// A language that is not listed leaves currentMessage empty, and the method returns
		// without touching the display.
		switch (LanguageController.LC.currentLanguage) {
		case Language.English:
			currentMessage = englishMessage;
			break;
		case Language.Spanish:
			currentMessage = spanishMessage;
			break;
		case Language.Danish:
			currentMessage = danishMessage;
			break;
		case Language.French:
			currentMessage = frenchMessage;
			break;
		case Language.German:
			currentMessage = germanMessage;
			break;
		case Language.Dutch:
			currentMessage = dutchMessage;
			break;
		}

		if (string.IsNullOrEmpty (currentMessage)) {
			return;
		}

		// Example: a block "Sale today\nshop page" gives textToDisplay "Sale today" and
		// websiteToOpen "shop page". A one-line block leaves websiteToOpen empty. Only the legacy
		// Text field is written here.
		string[] words = currentMessage.Split ('\n');
		foreach (string item in words) {
			print ("item = " + item);
		}
		textToDisplay = words [0];
		websiteToOpen = words.Length > 1 ? words [1] : string.Empty;

		tTextToDisplay.text = textToDisplay;
		if (dOnHasText != null) {
			dOnHasText ();
		}
	}

	public void OpenWebsite(){
		LeavingApp.LA.GoToThisURL(websiteToOpen);
	}

	/// <summary>
	/// Takes the text from the end of the first begin marker up to the last end marker. Example:
	/// "_French_Begin_Salut_French_End_" gives first = 14 and last = 19, so the result is "Salut".
	/// Returns empty when the begin marker is missing or the end marker comes before the begin
	/// marker's end.
	/// </summary>
	private string SeparateByLanguage(string languageName, string downloadedText){
		string beginningText = "_" + languageName + "_Begin_";
		string endText = "_" + languageName + "_End_";

		int first = downloadedText.IndexOf (beginningText) + beginningText.Length;
		int last = downloadedText.LastIndexOf (endText);
		if (downloadedText.IndexOf (beginningText) < 0 || last < first) {
			return string.Empty;
		}
		string result = downloadedText.Substring (first, last - first);

		print (beginningText + " Result = " + result);

		return result;
	}

}
