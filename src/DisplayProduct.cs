/*
 * Shows the owned collection or the wishlist as paged product icons, rebuilt on each enable and
 * whenever the series filter menu reports a change. NormalDisplay shows everything, while
 * FilterBySeries narrows the list and the progress text to one series and falls back to
 * NormalDisplay for All. Page changes from the scroller load more icons, and the handlers added on
 * enable are removed on disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DisplayProduct : MonoBehaviour
{

	public Text tPackTypeName;
	public SpawnProduct SP;
	public PageView PV;

	public ProgressBar PB;

	public PageScroll PS;

	public ShowAllMenu showAllMenu;

	public bool bCollection;
	public bool bWishlist;

    public GameObject goLeftButton;
    public GameObject goRightButton;

    IList<Product> packList = new List<Product>();
	IList<Series> seriesList = new List<Series>();

	void OnEnable()
	{
        NormalDisplay();

		if (PS != null)
		{
			PS.dOnChangePage += LoadMore;
		}

		if (showAllMenu != null)
		{
			showAllMenu.dOnFilterChanged += FilterBySeries;
		}
	}

    public void NormalDisplay()
    {
		if (ProductManager.PM == null)
		{
			return;
		}
		ClearPackList();

		if (bCollection)
		{
			packList = ProductManager.PM.GetMyCollection();

			SP.StartSpawn(packList);

			if (PB != null)
			{
				PB.SetProgress(ProductManager.PM.GetCollectionPercentage());
			}

			int got = ProductManager.PM.GetCollectionAmount();
			int total = ProductManager.PM.products.Length;

			if (PB != null)
			{
				PB.SetProgressText(got,total);
			}
		}

		// With both flags set, the wishlist replaces the collection list and is spawned after it.
		if (bWishlist)
		{
			packList = ProductManager.PM.GetMyWishlist();

			SP.StartSpawn(packList);
		}
        
        ShowArrowsCheck();

		if (PV != null)
		{
			PV.StartView((int)SP.pages);
		}
    }

    /// <summary>
    /// Exactly one product hides both arrows; zero products, or two and more, show both.
    /// </summary>
    public void ShowArrowsCheck()
    {
        if (packList.Count == 1)
        {
            goLeftButton.SetActive(false);
            goRightButton.SetActive(false);
        }

        if (packList.Count != 1)
        {
            goLeftButton.SetActive(true);
            goRightButton.SetActive(true);
        }

    }

	public void FilterBySeries(Series series)
	{
		// All means no filter, so the unfiltered view is rebuilt instead.
		if (series == Series.All)
		{
			NormalDisplay();
			return;
		}

		ClearPackList();
		
		if (bCollection)
		{
			packList = ProductManager.PM.GetMyCollection(series);

			SP.StartSpawn(packList);

			if (PB != null)
			{
				PB.SetProgress(ProductManager.PM.GetCollectionPercentage());
			}

			// These counts stay within the series: owned items of that series over all products of
			// that series.
			int got = ProductManager.PM.GetCollectionAmount(series);
			int total = ProductManager.PM.GetTotalAmount(series);

			if (PB != null)
			{
				PB.SetProgressText(got,total);
			}
		}

		if (bWishlist)
		{
			packList = ProductManager.PM.GetMyWishlist(series);

			SP.StartSpawn(packList);
		}
		
		if (PV != null)
		{
			PV.StartView((int)SP.pages);
		}
	}

	void OnDisable()
	{
		PS.dOnChangePage -= LoadMore;

		if (showAllMenu != null)
		{
			showAllMenu.dOnFilterChanged -= FilterBySeries;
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

		packList.Clear();
	}
}
