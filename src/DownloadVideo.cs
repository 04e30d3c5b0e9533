/*
 * On start, downloads a video from url plus videoName and shows the progress each frame. It then
 * saves the bytes under the persistent data path and plays the file full screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DownloadVideo : MonoBehaviour 
{
	private string filepath;

	public string url;
	public string videoName;

	public Text tDownloadProgress;
	
	public bool bDownloading;
	
	WWW www;
	
	void Start()
	{
		StartCoroutine("BeginDownload");
	}
	
	void Play()
	{
		Handheld.PlayFullScreenMovie("file://" + filepath);
	}
	
	IEnumerator BeginDownload()
	{
		// SAVE IN LOCAL APPLICATION DATA
		filepath = Application.persistentDataPath + videoName;
		
		www = new WWW(url + videoName);
		
		print( url + videoName );
		
		bDownloading = true;
		
		// Polled once per frame; while the flag is set, Update shows the raw progress fraction,
		// e.g. "0.5" at half way.
		while(!www.isDone)
		{
			yield return null;
		}
		
		Debug.Log("DONE!");
		
		bDownloading = false;
		
		// On error, nothing is written and nothing plays.
		if (!string.IsNullOrEmpty(www.error))
			yield break;
		
		System.IO.File.WriteAllBytes(filepath, www.bytes);
		
		Play();
	}

	void Update()
	{
		if (bDownloading)
		{
			tDownloadProgress.text = "" + www.progress;
		}
	}
}
