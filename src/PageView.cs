using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One page dot per page of the list beside it.
/// </summary>
public class PageView : MonoBehaviour {

	public GameObject goPageIcon;

	IList<GameObject> icons = new List<GameObject>();

	public void StartView(int pages)
	{
		for (int i = 0; i < pages; i++)
		{
			GameObject icon = Instantiate(goPageIcon) as GameObject;
			icon.transform.parent = transform;
			icons.Add(icon);
		}
	}

	public void ClearIcons()
	{
		foreach (GameObject icon in icons)
		{
			Destroy(icon);
		}
		icons.Clear();
	}
}
