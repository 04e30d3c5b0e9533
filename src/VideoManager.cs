/*
 * Holds the video list and toggles between the full-screen video object and the menu background;
 * VM is the static instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VideoManager : MonoBehaviour {

    public static VideoManager VM;

    public GameObject goFullScreenVideo;
    public GameObject goUIBackground;

    public string link;

    public Video[] videos;


    //Awake
    private void Awake()
    {
        //Singleton
        VM = this;
    }

    public IList<Video> GetVideos()
    {
        // Copies into a new List<Video>, the exact type SpawnVideo.SpawnObjects tests for, and
        // adding to or removing from it leaves the array unchanged.
        IList<Video> videoList = new List<Video>();

        foreach(Video v in videos)
        {
            videoList.Add(v);
        }

        return videoList;

    }

    public void PlayCurrentPackVideo()
    { 

    }

    public void PlayVideo(string name)
    { 
        goFullScreenVideo.SetActive(true);
        goUIBackground.SetActive(false);
        // The link is only built and printed here.
        string videoLink = link + name+".mp4";
        print("PlayVideo = "+videoLink);
    }

    public void StopVideo()
    {
        goFullScreenVideo.SetActive(false);
        goUIBackground.SetActive(true);
    }
}
