/*
 * Serializable records for a product, with series, pack type, character names, collected and
 * wishlist flags and video URLs, and for a video with its thumbnail.
 */
using UnityEngine;

[System.Serializable]
public class Product
{
	public string CharacterName;
	public int Wave;
    public Series series;
	public string Name;
	public string Number;
    public string Description;
	public Sprite ProductImage;
	public Pack PackType;
    public string[] characters;
	public bool bCollected;
    public bool bWishlist;

	// used for views
	public int PageImOn;

    // video url
    public string[] videoURL;
}

[System.Serializable]
public class Video
{
	public string id;
	public string url;
    public Sprite Thumbnail;
}
