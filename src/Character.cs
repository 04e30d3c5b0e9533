/*
 * Serializable character entry: name, series and associated video name.
 */
using UnityEngine;

[System.Serializable]
public class Character
{
	public string Name;
	public Series series;
	public string VideoName;
}
