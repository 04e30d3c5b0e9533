/*
 * At start, prints the French block pulled from downloadedString, using the same marker-based
 * extraction as AlertFromServer.
 */
using UnityEngine;

public class AlertTextTest : MonoBehaviour {

	public string downloadedString;

	// Use this for initialization
	void Start () {
		print (SeparateByLanguage("French", downloadedString));
	}



	/// <summary>
	/// downloadedText must contain _French_Begin_ followed later by _French_End_. Otherwise the
	/// length last - first is negative or out of range, and Substring throws.
	/// </summary>
	private string SeparateByLanguage(string languageName, string downloadedText){
		string beginningText = "_" + languageName + "_Begin_";
		string endText = "_" + languageName + "_End_";

		int first = downloadedText.IndexOf (beginningText) + beginningText.Length;
		int last = downloadedText.LastIndexOf (endText);
		string result = downloadedText.Substring (first, last - first);

		print (beginningText + " Result = " + result);

		return result;
	}
}
