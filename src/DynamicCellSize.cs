using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets a spawned page's grid cells from the page rect and the spawner's counts, as
/// UIGridCellSize does for a fixed grid.
/// </summary>
public class DynamicCellSize : MonoBehaviour {

    public GridLayoutGroup gridLayoutGroup;
    public float horizontalAmount, verticalAmount;
    public Vector2 spacing;

    // Cell height: the grid's own (bUseCellHeight), the page height split into rows
    // (bUseRectHeight, one row with bSingleRow), otherwise square cells.
    public bool bUseRectHeight;
    public bool bUseCellHeight;
    public bool bSingleRow;

    void Start()
    {
        RectTransform rect = GetComponent<RectTransform>();

        float rows = bSingleRow ? 1 : verticalAmount;

        float sizeX = (rect.rect.width / horizontalAmount) - spacing.x * (horizontalAmount - 1);
        float sizeY = sizeX;

        if (bUseRectHeight)
            sizeY = (rect.rect.height / rows) - spacing.y * (rows - 1);

        if (bUseCellHeight)
            sizeY = gridLayoutGroup.cellSize.y;

        gridLayoutGroup.spacing = spacing;
        gridLayoutGroup.cellSize = new Vector2(sizeX, sizeY);
    }
}
