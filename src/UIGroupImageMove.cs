/*
 * Drives several UIImageMove children from the shared swipe with staggered progress, so they move
 * in sequence, and staggers their release the same way.
 */
using UnityEngine;

public class UIGroupImageMove : MonoBehaviour {

    public UIImageMove[] myUIImages;

    public float myPerc;

    public DirectionType currentDirection;

	// Use this for initialization
	void Start () {
        myPerc = 1.0f / myUIImages.Length;

        UISwipe.UIS.dOnDrag += Drag;
        UISwipe.UIS.dOnDragBegin += DragBegin;
        UISwipe.UIS.dOnDragEnd += DragEnd;
	}

    void DragBegin()
    {

    }

    void DragEnd()
    {
        for (int i = 0; i < myUIImages.Length; i++)
        {
            switch (currentDirection)
            {
                case DirectionType.Right:
                    // Release delays mirror the drag order: with 4 images Right gives indices 4
                    // down to 1 and Left 0 up to 3, each worth 0.025 s in UIImageMove.
                    myUIImages[i].DragEnd(myUIImages.Length - i);
                    break;
                case DirectionType.Left:
                    myUIImages[i].DragEnd(i);
                    break;
            }

        }
    }

    void Drag(float dragDist, DirectionType dir)
    {
        currentDirection = dir;

        for (int i = 0; i < myUIImages.Length; i++)
            switch (dir)
            {
                case DirectionType.Right:
                    // With 4 images myPerc is 0.25, so a Right drag of 0.1 sends 0.1, 0.35, 0.6
                    // and 0.85; a Left drag reverses that order across the images.
                    myUIImages[i].Drag(dragDist + (myPerc * i), dir);
                    break;
                case DirectionType.Left:
                    myUIImages[i].Drag(dragDist + (myPerc * (myUIImages.Length - 1 - i)), dir);
                    break;
            }
    }
}
