/*
 * Exposes the character list through a static reference set in Awake and finds a character by
 * name.
 */
using System;
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
	public static CharacterManager CM;
	public Character[] characters;

	void Awake()
	{
		CM = this;
	}

	/// <summary>
	/// Both names are upper-cased, so matching ignores case; the loop never stops early, so the
	/// last match wins, and null is returned when nothing matches.
	/// </summary>
	public Character GetCharacter(string name)
	{
		Character cha = null;

		foreach (Character character in characters)
		{
			if (character.Name.ToUpper() == name.ToUpper())
			{
				cha = character;
			}
		}

		return cha;
	}
}
