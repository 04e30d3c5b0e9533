/*
 * Holds the products and answers collection, wish list, series and pack type queries over them,
 * keeping each product's two flags in step with PlayerPrefs. OnEnable loads the flags from keys
 * such as "Collection_" plus the product Number, where a missing key reads as 0 and so as false.
 * SetFlag writes the key and the flag together.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the catalogue. Collection and wish list flags are kept in PlayerPrefs under the pack
/// Number, so they survive a restart.
/// </summary>
public class ProductManager : MonoBehaviour {

	public static ProductManager PM;

	public Product[] products;

	void Awake(){
		PM = this;
	}

	void OnEnable(){
		foreach (Product product in products) {
			product.bCollected = PlayerPrefs.GetInt ("Collection_" + product.Number) == 1;
			product.bWishlist = PlayerPrefs.GetInt ("Wishlist_" + product.Number) == 1;
		}
	}

	// The spawners accept exactly List<Product>, so every list is a new List.
	List<Product> GetProducts(bool bCollected, bool bWishlist, Series series){
		// Both flag filters must pass before the series check. For example, with bCollected true
		// and Series.All, a collected product of any series is kept and an uncollected one is
		// skipped.
		List<Product> list = new List<Product> ();
		foreach (Product product in products) {
			if ((bCollected && !product.bCollected) || (bWishlist && !product.bWishlist)) {
				continue;
			}
			if (series == Series.All || product.series == series) {
				list.Add (product);
			}
		}
		return list;
	}

	public IList<Product> GetMyCollection(){
		return GetProducts (true, false, Series.All);
	}

	public IList<Product> GetMyCollection(Series series){
		return GetProducts (true, false, series);
	}

	public IList<Product> GetMyWishlist(){
		return GetProducts (false, true, Series.All);
	}

	public IList<Product> GetMyWishlist(Series series){
		return GetProducts (false, true, series);
	}

	public IList<Product> GetPackBySeries(Series series){
		return GetProducts (false, false, series);
	}

	public IList<Product> GetPackByType(Pack type){
		List<Product> list = new List<Product> ();
		foreach (Product product in products) {
			if (product.PackType == type) {
				list.Add (product);
			}
		}
		return list;
	}

	public Product GetPackByCharacterName(string name){
		foreach (Product product in products) {
			// Matches case-insensitively and returns the first match, or null when none matches.
			if (product.CharacterName.ToUpper () == name.ToUpper ()) {
				return product;
			}
		}
		return null;
	}

	public int GetCollectionAmount(){
		return GetProducts (true, false, Series.All).Count;
	}

	public int GetCollectionAmount(Series series){
		return GetProducts (true, false, series).Count;
	}

	public int GetWishlistAmount(){
		return GetProducts (false, true, Series.All).Count;
	}

	public int GetTotalAmount(Series series){
		return GetProducts (false, false, series).Count;
	}

	public float GetCollectionPercentage(){
		// Gives a fraction from 0 to 1, not a percent: 3 collected of 12 gives 0.25.
		return GetCollectionAmount () / (float)products.Length;
	}

	public bool AddItemToCollection(Product product){
		return SetFlag ("Collection_", product, true);
	}

	public bool RemoveItemFromCollection(Product product){
		return SetFlag ("Collection_", product, false);
	}

	public bool AddItemToWishlist(Product product){
		return SetFlag ("Wishlist_", product, true);
	}

	public bool RemoveItemFromWishlist(Product product){
		return SetFlag ("Wishlist_", product, false);
	}

	// Stores the flag and returns it, as the pack page assigns the result back to the product.
	bool SetFlag(string list, Product product, bool bOn){
		PlayerPrefs.SetInt (list + product.Number, bOn ? 1 : 0);
		// Any list name other than Collection_ sets the wish list flag.
		if (list == "Collection_") {
			product.bCollected = bOn;
		} else {
			product.bWishlist = bOn;
		}
		return bOn;
	}
}
