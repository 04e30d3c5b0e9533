/*
 * Base class for building a horizontally paged strip of UI items sized from rtScreenSize.
 * StartSpawn must come first: it computes the page count, widens this RectTransform to one screen
 * per page and hands the list to the virtual SpawnObjects, which subclasses extend. LoadMore adds
 * one page container and raises the item budget, and subclasses spawn items up to that budget.
 * DoneSpawning reports completion through Invoke to MenuStates and any dOnDoneSpawning listener.
 * The counters pagesSpawnedIndex, amountSpawnedIndex and amountOfObjectsToSpawn are shared with
 * subclasses and reset by ClearSpawnedObjects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class Spawner : MonoBehaviour
{
    // Events
    public delegate void DOnDoneSpawning();
    /// <summary>
    /// Optional callback raised once spawning is reported done; it is null-checked before use.
    /// </summary>
    public DOnDoneSpawning dOnDoneSpawning;

    //Screen width
    public RectTransform rtScreenSize;
    public float screenWidth;
    public float screenHeight;

    //Pages
    public float pages;

    //Spawn
    public int amountOfObjectsToSpawn;
    public int numOfSpawnedObjectsPerPageX;
    public int numOfSpawnedObjectsPerPageY;
    public GameObject goSpawnObject;
    public GameObject goPage;
    public GameObject pageObject;

    //List Of GameObjects
    public GameObject[] goListOfObjects;

    //Change Screen Size
    public bool bKeepScreenPosition = false;

    //Page Positions
    public Vector2[] pagePositions;
    //Spawn Index
    public int pagesSpawnedIndex;
    public int amountSpawnedIndex;
    public Vector2 spacing;

    //Grid Sizing
    public bool bUseRectHeight;
    public bool bUseCellHeight;
    public bool bSingleRow;

    //Padding
    public int leftPadding;
    public int rightPadding;
    public int topPadding;
    public int bottomPadding;

    public bool bDontSpawnPages;

    public void StartSpawn<T>(IList<T> param)
    {
        print("StartSpawn()");

        float numOfSpawnsPerPage = (numOfSpawnedObjectsPerPageX * numOfSpawnedObjectsPerPageY);

        // Ten items on a 2 by 3 grid give ceil(10 / 6) = 2 pages; the per-page count is a float,
        // so the division is not truncated.
        pages = Mathf.Ceil(param.Count / numOfSpawnsPerPage);

        //Changing Screen Size
        screenWidth = rtScreenSize.rect.width;
        screenHeight = rtScreenSize.rect.height;

        RectTransform rtMyRect = GetComponent<RectTransform>();
        rtMyRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, screenWidth * pages);
        //anchoredPosition
        rtMyRect.anchoredPosition = new Vector2(screenWidth, 0);
        if (bKeepScreenPosition)
        {
            rtMyRect.anchoredPosition = new Vector2(0,0);
        }
       


        SpawnObjects(param);

    }    
    
    

    public virtual void SpawnObjects<T>(IList<T> param)
    {
        // Page positions run from 0 to 1 in equal steps, so 3 pages give 0, 0.5 and 1; a single
        // page would divide by zero here, so it is set to 0 in its own branch.
        float offset = (1f / (pages - 1));

        for (int i = 0; i < pages; i++)
        {
            if (pages == 1)
            {
                pagePositions[i] = new Vector2(0f, 0f);
            }
            else
            {
                pagePositions[i] = new Vector2(offset * i, 0f);
            }
        }

        // An extra entry at index pages is set to 2, so pagePositions needs at least pages + 1
        // slots.
        pagePositions[(int)pages] = new Vector2(2f, 0f);
    }

    public virtual void LoadMore()
    {
        // Stops adding pages once the index reaches the page count.
        if (pagesSpawnedIndex >= pages)
            return;

        // The budget grows by one page's worth per call and is the cap that subclasses spawn up
        // to.
        amountOfObjectsToSpawn += (numOfSpawnedObjectsPerPageX * numOfSpawnedObjectsPerPageY);

        if (!bDontSpawnPages)
        {
            pageObject = Instantiate(goPage, rtScreenSize.position, goSpawnObject.transform.rotation) as GameObject;
            // Stored so ClearSpawnedObjects can destroy the page together with the items parented
            // under it.
            goListOfObjects[pagesSpawnedIndex] = pageObject;

            DynamicCellSize dnCellSize = pageObject.GetComponent<DynamicCellSize>();
            dnCellSize.horizontalAmount = numOfSpawnedObjectsPerPageX;
            dnCellSize.verticalAmount = numOfSpawnedObjectsPerPageY;
            dnCellSize.spacing = spacing;

            dnCellSize.bUseRectHeight = bUseRectHeight;
            dnCellSize.bUseCellHeight = bUseCellHeight;
            dnCellSize.bSingleRow = bSingleRow;

            dnCellSize.gridLayoutGroup.padding.left = leftPadding;
            dnCellSize.gridLayoutGroup.padding.right = rightPadding;
            dnCellSize.gridLayoutGroup.padding.top = topPadding;
            dnCellSize.gridLayoutGroup.padding.bottom = bottomPadding;

            pageObject.transform.parent = transform;

            RectTransform rtPage = pageObject.GetComponent<RectTransform>();

            // The strip is screenWidth * pages wide and centred, so page k is placed at
            // -width*pages/2 + width*k + width/2.
            float offset = (-screenWidth * pages) / 2f;
            float pageOffset = (screenWidth * pagesSpawnedIndex);

            float centerX = (screenWidth / 2);
            float newX = offset + pageOffset + centerX;

            rtPage.anchoredPosition = new Vector2(newX, 0f);
            rtPage.sizeDelta = new Vector2(screenWidth, screenHeight);
            rtPage.localScale = new Vector3(1f, 1f, 1f);
        }


    }


    public void DoneSpawning()
    {
        Invoke("WaitDoneSpawning", 0f);
    }

    void WaitDoneSpawning()
    {
        
        MenuStates.MS.AfterLoad();
        if (dOnDoneSpawning != null)
        {
            dOnDoneSpawning();
        }
    }

    // Deletes all Spawned objects (containers).
    public void ClearSpawnedObjects()
    {
        print("ClearSpawnedObjects");
        // Counters go back to zero so the next StartSpawn and LoadMore begin again from the first
        // page.
        pagesSpawnedIndex = 0;
        amountSpawnedIndex = 0;
        amountOfObjectsToSpawn = 0;

        for (int i = 0; i < goListOfObjects.Length; i++)
        {
            if (goListOfObjects[i] != null)
                Destroy(goListOfObjects[i]); //Destroys Spawned Container
        }
    }
}
