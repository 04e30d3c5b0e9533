using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the grid cell size once from this rect's size and the cell counts.
/// </summary>
public class UIGridCellSize : MonoBehaviour {

    public GridLayoutGroup myGrid;
    public float horizontalAmount, verticalAmount;

    private RectTransform rect;

    // Use this for initialization
    void Start()
    {
        rect = GetComponent<RectTransform>();

        // Width 1000, 4 columns, spacing 10: gaps total 30, so each cell is (1000 - 30)/4 = 242.5.
        float spacingX = myGrid.spacing.x * (horizontalAmount - 1);
        float spacingY = myGrid.spacing.y * (verticalAmount - 1);

        float sizeX = (rect.rect.width - spacingX) / horizontalAmount;
        float sizeY = (rect.rect.height - spacingY) / verticalAmount;

        //Cell Size
        myGrid.cellSize = new Vector2(sizeX, sizeY);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
