/*
 * Spawns one SeriesObject per Series, a page at a time. SpawnObjects stores the list and loads the
 * first page, and each LoadMore adds a page through the base class and then fills it on a deferred
 * spawn call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnSeries : Spawner
{
    private IList<Series> seriesList = new List<Series>();

    //Loading All Assets
    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        if (param.GetType() == typeof(List<Series>))
        {
            seriesList = param as List<Series>;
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
        // amountOfObjectsToSpawn is a running total, so each call only fills indices from
        // amountSpawnedIndex up to it; with a 2 by 3 grid the first page spawns items 0 to 5 and
        // the next page 6 to 11.
        for (int i = 0; i < amountOfObjectsToSpawn; i++)
        {
            //Checking if max allowed spawned details is not exceeded
            if (amountSpawnedIndex < amountOfObjectsToSpawn && amountSpawnedIndex < seriesList.Count)
            {
                //Spawing detail
                GameObject spawnDetail = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
                spawnDetail.GetComponent<SeriesObject>().mySeries = seriesList[amountSpawnedIndex];
                spawnDetail.GetComponent<SeriesObject>().Initialize();

                //Resizing Detail container
                spawnDetail.transform.parent = pageObject.transform;
                RectTransform rtDetail = spawnDetail.GetComponent<RectTransform>();
                rtDetail.localScale = new Vector3(1f, 1f, 1f);

                amountSpawnedIndex++;
            }


        }
        // Counted here, after base.LoadMore has used the old value to store and position the page.
        pagesSpawnedIndex++;
    }
}
