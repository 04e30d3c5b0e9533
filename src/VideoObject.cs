/*
 * Backs one spawned video tile: Initialize shows the video's thumbnail, and PlayVideo starts the
 * video through YoutubeVideo and runs the trailer badge check.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoObject : MonoBehaviour {

    public Video myVideo;
    public bool bDead;
    public Text tName;

    public void Initialize()
    {
        GetComponent<Image>().sprite = myVideo.Thumbnail;
    }

    public void PlayVideo()
    {
        print("video button = "+myVideo.url);
        YoutubeVideo.Instance.PlayVideo(myVideo.url);

        BadgeManager.BM.BadgeWatchVideoCheck("Trailer");
        
       
    }

    void Die()
    {
        // Setting bDead keeps the object from being destroyed here.
        if (bDead)
            return;

        Destroy(gameObject);
    }


}
