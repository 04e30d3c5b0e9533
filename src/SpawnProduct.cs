using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fills one page of pack boxes per LoadMore call, under the page object the base class creates.
/// </summary>
public class SpawnProduct : Spawner
{
    private IList<Product> productList = new List<Product>();

    //Loading All Assets
    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        if (param.GetType() == typeof(List<Product>))
        {
            productList = param as List<Product>;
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
            if (amountSpawnedIndex < amountOfObjectsToSpawn && amountSpawnedIndex < productList.Count)
            {
                //Spawing detail
                GameObject spawnDetail = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
                spawnDetail.GetComponent<BoxObject>().myPack = productList[amountSpawnedIndex];
                spawnDetail.GetComponent<BoxObject>().Initialize();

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
