using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fills one page of badges per LoadMore call, under the page object the base class creates.
/// </summary>
public class SpawnBadge : Spawner
{
    private IList<Badge> badgeList = new List<Badge>();

    //Loading All Assets
    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        if (param.GetType() == typeof(List<Badge>))
        {
            badgeList = param as List<Badge>;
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
        for (int i = 0; i < amountOfObjectsToSpawn; i++)
        {
            //Checking if max allowed spawned details is not exceeded
            if (amountSpawnedIndex < amountOfObjectsToSpawn && amountSpawnedIndex < badgeList.Count)
            {
                //Spawing detail
                GameObject spawnDetail = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
                spawnDetail.GetComponent<BadgeObject>().Initialize(badgeList[amountSpawnedIndex]);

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
