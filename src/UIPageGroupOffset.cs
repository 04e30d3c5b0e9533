/*
 * Shortens the grid cell height on screens narrower than 16:9, with a height chosen by the current
 * menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPageGroupOffset : MonoBehaviour {

    void OnEnable()
    {
        // Applied again on every enable, deferred through Invoke.
        Invoke("Offset", 0f);
    }
	
    void Offset()
    {
        GridLayoutGroup glGroup = GetComponent<GridLayoutGroup>();
        float aspectRatio = Camera.main.aspect;
        // 1.7777777 is 16/9; only the three listed menu states change, and the cell width is kept.
        if (aspectRatio < 1.7777777f)
        {
            switch (MenuStates.MS.currentState)
            {
                case MenuState.MyCollection:
                    glGroup.cellSize = new Vector2(glGroup.cellSize.x, 270);
                    break;
                case MenuState.WishList:
                    glGroup.cellSize = new Vector2(glGroup.cellSize.x, 260);
                    break;
                case MenuState.Packs_SubView:
                    glGroup.cellSize = new Vector2(glGroup.cellSize.x, 265);
                    break;
            }

        }
	}
}
