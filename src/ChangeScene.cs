/*
 * Loads the named scene half a second after GoToScene is called.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public string sceneName;

	public void GoToScene()
	{
		Invoke("OpenScene", 0.5f);
	}

	void OpenScene()
	{
		Application.LoadLevel(sceneName);
	}
}
