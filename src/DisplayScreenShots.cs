/*
 * Loads up to ten screenshot sprites for a product from Resources and shows them as a paged list
 * that is extended on page changes. LoadImages fills the list and OnEnable spawns it, so images
 * appear only if they are loaded before the object is enabled. A static reference set in Awake
 * exposes the instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DisplayScreenShots : MonoBehaviour
{
	public static DisplayScreenShots DSS;

	public Spawner SP;
	public PageView PV;
	public PageScroll PS;

	IList<Sprite> screenShotList = new List<Sprite>();

	void Awake()
	{
		DSS = this;
	}

	public void LoadImages(string productNumber, bool buildRebuild)
	{
		ClearPackList();

		print("LoadImages = " + productNumber + " " + buildRebuild);

		// Indices 0 to 9 are tried and missing ones are skipped, so for product X, files X_0 and
		// X_3 give two sprites in that order; the flag picks the Build_Rebuild folder instead of
		// ScreenShots.
		for (int i = 0; i < 10; i++)
        {
				// Default Screenshots
				if (!buildRebuild)
				{
					Sprite sprite = Resources.Load<Sprite>(
						"ScreenShots/" + productNumber + "_" + i);
					
					// IF THERE IS A SPRITE
					if (sprite != null)
					{
						print("found = " + productNumber + "_" + i);
						screenShotList.Add(sprite);
					}
				}
			
				// Rebuild Screenshots
				if (buildRebuild)
				{
					Sprite sprite = Resources.Load<Sprite>(
						"Build_Rebuild/" + productNumber + "_" + i);

					// IF THERE IS A SPRITE
					if (sprite != null)
					{
						print("build_rebuild found = " + productNumber + "_" + i);
						screenShotList.Add(sprite);
					}
				}
		}
	}

	public void OnEnable()
	{
		// 2. Spawn
		SP.StartSpawn(screenShotList);

		// Spawning already happened above, so without ProductManager the icons still appear, but
		// with no page dots and no page-change handler.
		if (ProductManager.PM == null)
		{
			return;
		}
		
		int got = ProductManager.PM.GetCollectionAmount();
		int total = ProductManager.PM.products.Length;

		if (PV != null)
		{
			PV.StartView((int)SP.pages);
		}

		if (PS != null)
		{
			PS.dOnChangePage += LoadMore;
		}
	}

	void OnDisable()
	{
		if (PS != null)
		{
			PS.dOnChangePage -= LoadMore;
		}
	}

	void LoadMore(int page)
	{
		SP.LoadMore();
	}

	void ClearPackList()
	{
		if (SP != null)
		{
			SP.ClearSpawnedObjects();
		}

		if (PV != null)
		{
			PV.ClearIcons();
		}

		screenShotList.Clear();
	}
}
