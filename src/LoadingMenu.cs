/*
 * Each time the object is enabled it shows the loading view, starts an internet connection test
 * and listens for the result. It swaps to the no-connection view only when the test reports false,
 * and stops listening when disabled.
 */
using UnityEngine;

public class LoadingMenu : MonoBehaviour {


	// inspector
	public GameObject goNoConnection;
	public GameObject goLoading;

	// -------------------------------------------
	void OnEnable ()
	{
		goNoConnection.SetActive(false);
		goLoading.SetActive(true);

		if (InternetConnection.IC == null) 
			return;

		InternetConnection.IC.TestConnection();
		InternetConnection.IC.dOnTestComplete += ShowNoConnection;

	}
	
	// -------------------------------------------
	void OnDisable ()
	{
		if (InternetConnection.IC == null)
			return;

		// Removing the handler here keeps repeated enables from stacking subscriptions.
		InternetConnection.IC.dOnTestComplete -= ShowNoConnection;
	}

	// -------------------------------------------
	void ShowNoConnection (bool bOn)
	{
		print("Internet Connection = " + bOn);
		if (!bOn)
		{
			goNoConnection.SetActive(true);
			goLoading.SetActive(false);
		}

	}


}
