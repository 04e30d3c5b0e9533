/*
 * Spawns one VideoObject per Video into page containers created by the Spawner base class.
 * SpawnObjects stores the list and loads the first page, and every later LoadMore adds one more
 * page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnVideo : Spawner
{
    private IList<Video> videoList = new List<Video>();

    //Loading All Assets
    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        if (param.GetType() == typeof(List<Video>))
        {
            videoList = param as List<Video>;
        }

        LoadMore();
        DoneSpawning();
    }


    public override void LoadMore()
    {
        base.LoadMore();
        Invoke("spawn", 0);
        
    }

    void spawn()
    {
        // Once base.LoadMore stops adding pages the total no longer grows, so this loop finds
        // nothing new to spawn while the page index still advances.
        for (int i = 0; i < amountOfObjectsToSpawn; i++)
        {
            //Checking if max allowed spawned details is not exceeded
            if (amountSpawnedIndex < amountOfObjectsToSpawn && amountSpawnedIndex < videoList.Count)
            {
                //Spawing detail
                GameObject spawnDetail = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
                // The video is assigned before Initialize, which reads it to set the thumbnail.
                spawnDetail.GetComponent<VideoObject>().myVideo = videoList[amountSpawnedIndex];
                spawnDetail.GetComponent<VideoObject>().Initialize();

                //Resizing Detail container
                spawnDetail.transform.parent = pageObject.transform;
                RectTransform rtDetail = spawnDetail.GetComponent<RectTransform>();
                rtDetail.localScale = new Vector3(1f, 1f, 1f);

                amountSpawnedIndex++;
            }

    
        }

        pagesSpawnedIndex++;
    }
}
