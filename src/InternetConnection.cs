using UnityEngine;
using System.Collections;

/// <summary>
/// Requests a test url and reports whether it answered without an error.
/// </summary>
public class InternetConnection : MonoBehaviour {

	public static InternetConnection IC;

	public delegate void DOnTestComplete(bool bConnected);
	public DOnTestComplete dOnTestComplete;

	public string url;

	void Awake()
	{
		IC = this;
	}

	public void TestConnection()
	{
		StartCoroutine(WaitForConnection(new WWW(url)));
	}

	IEnumerator WaitForConnection(WWW www)
	{
		yield return www;

		print("TestConnection error = " + www.error);

		if (dOnTestComplete != null)
			dOnTestComplete(string.IsNullOrEmpty(www.error));
	}
}
