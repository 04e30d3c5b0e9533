/*
 * Writes its character's name into a label when enabled, and loads the "UI" scene on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterObject : MonoBehaviour
{
	public Character myCharacter;

	public Text tName;

	void OnEnable()
	{
		// Name
		if (tName != null)
		{
			tName.text = myCharacter.Name;
		}
	}

	public void GoToCharacterScene()
	{
		Application.LoadLevel("UI");
	}
}
