/*
 * Rebuilds the badge grid each time the object is enabled. It clears old icons, fetches badges
 * from BadgeManager, spawns them, fills the progress bar and page dots, and loads further badges
 * whenever the page scroller reports a page change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayBadges : MonoBehaviour
{
	public Text tPackTypeName;
	public SpawnBadge SB;
	public PageView PV;

    public ProgressBar PB;

	public PageScroll PS;

	IList<Badge> badgeList = new List<Badge>();

	void OnEnable()
	{
		if (BadgeManager.BM == null)
		{
			return;
		}

		ClearPackList();

		badgeList = BadgeManager.BM.GetMyBadges();

		SB.StartSpawn(badgeList);

        PB.SetProgress(BadgeManager.BM.GetCollectionPercentage());

        int got = BadgeManager.BM.GetCollectedAmount();
        int total = badgeList.Count;

        PB.SetProgressText(got,total);

		PV.StartView((int)SB.pages);

		// Paired with the removal in OnDisable; removing a handler that was never added, as after
		// the early return above, does nothing.
		PS.dOnChangePage += LoadMore;
	}

	void OnDisable()
	{
		PS.dOnChangePage -= LoadMore;
	}

	void LoadMore(int page)
	{
		SB.LoadMore();
	}

	void ClearPackList()
	{
		if (SB != null)
		{
			SB.ClearSpawnedObjects();
		}

		if (PV != null)
		{
			PV.ClearIcons();
		}

		badgeList.Clear();
	}
}
