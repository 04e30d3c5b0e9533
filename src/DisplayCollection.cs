/*
 * Rebuilds a paged product view on enable. It shows either the owned collection with a progress
 * bar or the wishlist, then sizes the drag snapper and the page dots to the page count the spawner
 * produced.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DisplayCollection : MonoBehaviour {
	
	public Text tPackTypeName;
	public SpawnProduct SP;
	public PageView PV;
	public DragSnapper DS;

	public ProgressBar PB;

	public bool bCollection;
	public bool bWishlist;
	
	IList<Product> packList = new List<Product>();
	IList<Series> seriesList = new List<Series>();

    void OnEnable()
	{
		if (ProductManager.PM == null)
		{
			return;
		}

		print("OnEnable DisplayProduct");

		ClearPackList();
		
		if (bCollection)
		{
			packList = ProductManager.PM.GetMyCollection();

			SP.StartSpawn(packList);

			PB.SetProgress(ProductManager.PM.GetCollectionPercentage());
			
			int got = ProductManager.PM.GetCollectionAmount();
			// Total is the length of the full product array, so the text reads as owned out of
			// everything, e.g. 3 owned out of 40 products.
			int total = ProductManager.PM.products.Length;

			PB.SetProgressText(got,total);
		}

		// With both flags set, the wishlist runs second, replacing the list and spawning again
		// after the collection.
		if (bWishlist)
		{
			packList = ProductManager.PM.GetMyWishlist();

			SP.StartSpawn(packList);
		}

		// The snapper and the page dots both take their count from the pages just spawned, and
		// StartPosition runs only after the count is set.
		DS.itemCount = (int)SP.pages;

		PV.StartView((int)SP.pages);

		DS.StartPosition();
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

		packList.Clear();
	}
}
