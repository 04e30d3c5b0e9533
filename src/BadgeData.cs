/*
 * Serializable data holders: a badge with its type, series, amount, image and completion flag, and
 * a badge's translated name and description.
 */
using UnityEngine;

[System.Serializable]
public class Badge
{
	public string Name;
	public string id;
	public BadgeType badgeType;
	public Series series;
	public int amount;
    public string additionalInfo;
    public string Description;
	public Sprite badgeImage;
	public bool bCompleted;
}

[System.Serializable]
public class BadgeTranslation
{
	public string Name;
	public string Description;
	public string id;
}
