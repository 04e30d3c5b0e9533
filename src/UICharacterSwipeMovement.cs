/*
 * Animates a character image along with the shared UISwipe gestures. While dragging it slides
 * toward the left or right target rect, dips and shrinks, and after release FixedUpdate brings it
 * back to its starting position and full scale. A completed page turn instead makes it enter from
 * the opposite side. Handlers are hooked to UISwipe.UIS on enable and unhooked on disable, and
 * bOff, bTurnPage and fTimer carry the state from those events into FixedUpdate.
 */
using UnityEngine;

public class UICharacterSwipeMovement : MonoBehaviour {

    private RectTransform myRect;
    public RectTransform leftRect;
    public RectTransform rightRect;

    private Vector2 onPos, offPos;
    public AnimationCurve animCurve, posCurve;
    public bool bOff;
    private bool bTurnPage;
    private float fTimer;
    public float returnSpeed;

    public DirectionType currentDirection;

	// Use this for initialization
	void Start () 
    {
        myRect = GetComponent<RectTransform>();
        // The resting position is captured once, and every return snaps back to it.
        onPos = myRect.anchoredPosition;

	}

    void OnEnable()
    {
        if (UISwipe.UIS != null)
        {
        UISwipe.UIS.dOnDragBegin += OnBeginDrag;
        UISwipe.UIS.dOnDrag += OnDrag;
        UISwipe.UIS.dOnDragEnd += OnEndDrag;
        UISwipe.UIS.dOnPageTurn += OnPageTurn;
        } 
    }

    void OnDisable()
    {
        UISwipe.UIS.dOnDragBegin -= OnBeginDrag;
        UISwipe.UIS.dOnDrag -= OnDrag;
        UISwipe.UIS.dOnDragEnd -= OnEndDrag;
        UISwipe.UIS.dOnPageTurn -= OnPageTurn;
    }


    void OnBeginDrag()
    {
        bOff = false;
        fTimer = 0f;
    }

    void OnDrag(float dragDist, DirectionType dir)
    {

        switch (dir)
        {
            case DirectionType.Left:
                offPos = leftRect.anchoredPosition;
                break;
            case DirectionType.Right:
                offPos = rightRect.anchoredPosition;
                break;
        }

        // posCurve adds a downward dip: a curve value of 1 moves the image 50 units down.
        Vector2 yPos = new Vector2(0f, posCurve.Evaluate(dragDist)) * -50f;
        myRect.anchoredPosition = Vector2.Lerp(onPos + yPos, offPos, animCurve.Evaluate(dragDist));
        transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f), animCurve.Evaluate(dragDist));
    }

    void OnEndDrag()
    {
        bOff = true;
    }

    void OnPageTurn(DirectionType dir)
    {
        currentDirection = dir;
        bOff = true;
        bTurnPage = true; 
    }


    void FixedUpdate()
    {
        if (bOff)
        {
            // Time.deltaTime here is the fixed step, so with returnSpeed 2 the return takes about
            // half a second.
            fTimer += Time.deltaTime * returnSpeed;
            if (bTurnPage)
            {
                switch (currentDirection)
                {
                    // After a Left swipe it enters from the right rect, and after a Right swipe
                    // from the left rect.
                    case DirectionType.Left:
                        myRect.anchoredPosition = Vector2.Lerp(rightRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
                        break;
                    case DirectionType.Right:
                        myRect.anchoredPosition = Vector2.Lerp(leftRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
                        break;

                }

            }
            else
                myRect.anchoredPosition = Vector2.Lerp(myRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
            //scale
            transform.localScale = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), animCurve.Evaluate(fTimer));


            // Snaps to the exact rest state, since lerping from the current position only closes
            // part of the gap each step.
            if (fTimer >= 1f)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                myRect.anchoredPosition = onPos;
                bOff = false;
                bTurnPage = false;
            }

        }
    }
}
