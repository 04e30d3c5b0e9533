/*
 * On enable, swaps between the filled and empty-state objects for the collection or the wishlist,
 * and shows the share button only when the chosen list has items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoPacksSwitch : MonoBehaviour
{
	public GameObject goPacksCollection, goNoPacksCollection;
	public GameObject goPacksWishlist, goNoPacksWishlist;

	public bool bCollection;
	public bool bWishlist;

    public ShowUI shareButtonUI;

	IList<Product> packList = new List<Product>();

	void OnEnable()
	{
		if (ProductManager.PM == null)
		{
			return;
		}

		// The collection is fetched even in wishlist mode; the wishlist branch fetches its own
		// list below.
		packList = ProductManager.PM.GetMyCollection();

		if (bCollection)
		{
			if (packList.Count == 0)
            {
                shareButtonUI.Hide();

				goNoPacksCollection.SetActive(true);
				goPacksCollection.SetActive(false);
			}

			if (packList.Count > 0)
            {
                shareButtonUI.Show();

				goNoPacksCollection.SetActive(false);
				goPacksCollection.SetActive(true);
			}
		}

		// With both flags set, this check runs last and decides the share button's state.
		if (bWishlist)
		{
			packList = ProductManager.PM.GetMyWishlist();

			if (packList.Count == 0)
            {
                shareButtonUI.Hide();

				goNoPacksWishlist.SetActive(true);
				goPacksWishlist.SetActive(false);
			}

			if (packList.Count > 0)
            {
                shareButtonUI.Show();

				goNoPacksWishlist.SetActive(false);
				goPacksWishlist.SetActive(true);
			}
		}
	}
}
