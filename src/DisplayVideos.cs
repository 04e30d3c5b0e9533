/*
 * Rebuilds the video list from VideoManager on each enable, spawning icons and page dots; page
 * changes, subscribed once in Start, ask the spawner for more.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayVideos : MonoBehaviour {
	
	public Text tPackTypeName;
	public SpawnVideo SV;
	public PageView PV;
	public PageScroll PS;
	
    IList<Video> videoList = new List<Video>();

	void OnEnable()
	{
		if (VideoManager.VM == null)
		{
			return;
		}

		ClearPackList();

		videoList = VideoManager.VM.GetVideos();

		SV.StartSpawn(videoList);
		
		PV.StartView((int)SV.pages);
	}

	void Start()
	{
		PS.dOnChangePage += LoadMore;
	}

	void LoadMore(int page)
	{
		SV.LoadMore();
	}

	void ClearPackList()
	{
		if (SV != null)
		{
			SV.ClearSpawnedObjects();
		}

		if (PV != null)
		{
			PV.ClearIcons();
		}

		videoList.Clear();
	}
}
