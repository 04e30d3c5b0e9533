/*
 * Turns pointer drags on this UI element into swipe events. It records the start x, reports each
 * drag as a direction and a 0 to 1 fraction of pageTurnDist, and on release fires a page turn and
 * steps PackNavigation when the drag went far enough. UIS is the static instance other components
 * subscribe to.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UISwipe : UIBehaviour, IEndDragHandler ,IBeginDragHandler , IDragHandler{

    public DirectionType currentDirection;

    ////////////////////////////////////////////////////////////
    //       CLASS SINGLETON PATTERN IMPLEMENTATION
    //////////////////////////////////////////////////////////.
    public static UISwipe UIS;

    /////////////////////////////////////////////////////////////
    //            DELEGATES AND EVENTS
    ///////////////////////////////////////////////////////////
    public delegate void DOnDrag();
    public DOnDrag dOnDragBegin;
    public DOnDrag dOnDragEnd;

    
    public delegate void DOnDragPage(float percent, DirectionType dir);
    public DOnDragPage dOnDrag;
    public delegate void DOnPageTurn(DirectionType dir);
    public DOnPageTurn dOnPageTurn;
    public float dragDist;
    public float pageTurnDist;
    private float dragStartX;

    void Awake()
    {
        UIS = this;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragDist = 0f;

        dragStartX = eventData.position.x;

        if(dOnDragBegin != null)
        {
            dOnDragBegin();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // If the pointer is back exactly at the start x, the previous direction is kept.
        if (eventData.position.x > dragStartX)
        {
            currentDirection = DirectionType.Right;
        }
        if (eventData.position.x < dragStartX)
        {
            currentDirection = DirectionType.Left;
        }


        dragDist = Mathf.Abs(eventData.position.x - dragStartX);
        // With pageTurnDist 200, a 150 pixel drag reports 0.75 and a 300 pixel drag is capped at
        // 1.
        float percent = dragDist / pageTurnDist;

        if (percent >= 1f)
        {
            percent = 1f;
        }

        if (dOnDrag != null)
        {
            dOnDrag(percent, currentDirection);
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (dragDist > pageTurnDist)
        {

            if (dOnPageTurn != null)
            {
                // Page-turn listeners run before the pack changes and before dOnDragEnd fires.
                dOnPageTurn(currentDirection);
            }

            int index = 0;
            switch (currentDirection)
            {
                // A leftward swipe steps the pack by +1 and a rightward one by -1.
                case DirectionType.Left:
                    index = 1;
                    break;
                case DirectionType.Right:
                    index = -1;
                    break;
            }

            PackNavigation.PN.SetCurrentPackByArrows(index);

        }

        if (dOnDragEnd != null)
        {
            dOnDragEnd();
        }

    }
}
