using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Copies the Vuforia dataset from StreamingAssets to persistentDataPath; on some platforms
/// StreamingAssets can only be read through WWW, not File.
/// </summary>
public class FindAndSaveDataSetFiles : MonoBehaviour {

	// -------------------------------------------
	void OnEnable ()
	{
		print("Start loading vuforia files");

		string completePathToXML = Application.streamingAssetsPath + "/QCAR/Lego.xml";
		
		string completePathToDAT = Application.streamingAssetsPath + "/QCAR/Lego.dat";
		
		// Both downloads run at once; neither waits for the other.
		WWW www_xml = new WWW(completePathToXML);
		WWW www_dat = new WWW(completePathToDAT);
		
		StartCoroutine(WaitForLoadXML(www_xml) );
		StartCoroutine(WaitForLoadDAT(www_dat) );
	}
	
	// -------------------------------------------
	IEnumerator WaitForLoadXML(WWW www)
	{
		print("WaitForLoadXML");
		// Waits until the request finishes.
		yield return www;
		Debug.Log(www.bytes);
		
		// check if we found the file
		if (www.bytes != null)
		{
			print ("found Lego.xml");
			// Overwrites any earlier copy at the same path.
			System.IO.File.WriteAllBytes(Application.persistentDataPath + "/Lego.xml", www.bytes);
		}
		
		// log in case we didn't find a file
		if (www.bytes == null)
		{
			print ("didn't find Lego.xml");
		}
		
	}
	
	// -------------------------------------------
	IEnumerator WaitForLoadDAT(WWW www)
	{
		print("WaitForLoadDAT");
		// Waits until the request finishes.
		yield return www;
		Debug.Log(www.bytes);
		
		// check if we found the file
		if (www.bytes != null)
		{
			print ("found Lego.dat");
			// Overwrites any earlier copy at the same path.
			System.IO.File.WriteAllBytes(Application.persistentDataPath + "/Lego.dat", www.bytes);
		}
		
		// log in case we didn't find a file
		if (www.bytes == null)
		{
			print ("didn't find Lego.dat");
		}
		
	}
}
