/*
 * Fills a horizontally scrolling strip with one Image per sprite, laid out page by page.
 * SpawnObjects lets the base class fill the page positions and keeps the list only when its
 * runtime type is exactly List<Sprite>. It then places every image in one pass and schedules the
 * done callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpawnScreenShot : Spawner
{
    private IList<Sprite> screenShotList = new List<Sprite>();

    //Loading All Assets
    public override void SpawnObjects<T>(IList<T> param)
    {
        base.SpawnObjects(param);

        // The exact type test means any other IList, even one holding sprites, leaves the previous
        // list in place.
        if(param.GetType() == typeof(List<Sprite>))
        {
            screenShotList = param as List<Sprite>;
        }

        Load();
        DoneSpawning();


    }

    public void Load()
    {

        for (int p = 0; p < pages; p++)
        {
            for (int amountX = 0; amountX < numOfSpawnedObjectsPerPageX; amountX++)
            {
                // Rows count from 1 so the first row sits one spacing below the top edge rather
                // than on it.
                for (int amountY = 1; amountY < numOfSpawnedObjectsPerPageY+1; amountY++)
                {
                    //Checking if max allowed spawned details is not exceeded
                    if (amountSpawnedIndex < screenShotList.Count)
                    {
                        //Spawing detail 
                        GameObject spawnDetail = Instantiate(goSpawnObject, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
                        spawnDetail.GetComponent<Image>().sprite = screenShotList[amountSpawnedIndex];
                        goListOfObjects[amountSpawnedIndex] = spawnDetail;

                        //Resizing Detail container
                        spawnDetail.transform.parent = transform;
                        RectTransform rtDetail = spawnDetail.GetComponent<RectTransform>();

                        // Worked through: screenWidth 800 and 3 pages give offset -1200; on page 1
                        // pageOffset is 800 and centerX 400, so newX is 0, the middle of the
                        // strip.
                        float offset = (-screenWidth * pages) / 2f;
                        float pageOffset = (screenWidth * pagesSpawnedIndex);

                        float centerX = (screenWidth / 2);
                        float newX = offset + pageOffset + centerX;

                        // With height 600 and 2 rows, spacingY is 200, so the rows land at y 100
                        // and -100.
                        float spacingY = (screenHeight / (numOfSpawnedObjectsPerPageY+1));
                        float newY = (screenHeight/2) - (spacingY*amountY);

                        rtDetail.anchoredPosition = new Vector2(newX,newY);
                        rtDetail.localScale = new Vector3(1f, 1f, 1f);

                        amountSpawnedIndex++;
                    }
                }
            }
            pagesSpawnedIndex++;
        }
    }


}
