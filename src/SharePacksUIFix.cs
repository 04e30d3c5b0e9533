/*
 * On enable, waits for a zero-delay Invoke and, if the menu is in the Share state, sets the grid
 * cell height to 50 while keeping the cell width.
 */
using UnityEngine;

public class SharePacksUIFix : MonoBehaviour {

    void OnEnable()
    {
        Invoke("Offset", 0f);
    }

    void Offset()
    {   
        UnityEngine.UI.GridLayoutGroup myGrid = GetComponent<UnityEngine.UI.GridLayoutGroup>();

        if(MenuStates.MS.currentState == MenuState.Share)
        {
            myGrid.cellSize = new Vector2(myGrid.cellSize.x, 50);
        }
    }
}
