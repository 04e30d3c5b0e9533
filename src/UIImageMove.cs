/*
 * Moves a UI element between its resting position and offPos as a swipe progresses, and eases it
 * back after release. It listens to UISwipe itself unless bUseGroup hands control to
 * UIGroupImageMove.
 */
using UnityEngine;

public class UIImageMove : MonoBehaviour {

    private RectTransform myRect;

    private Vector2 onPos;
    public Vector2 offPos;

    public float returnSpeed;
    private float fTimer;
    public bool bOff;
    public bool bUseGroup;

    public AnimationCurve animCurve;
	// Use this for initialization
	void Start () {
        myRect = GetComponent<RectTransform>();
        onPos = myRect.anchoredPosition;

        if (!bUseGroup)
        {
            UISwipe.UIS.dOnDrag += Drag;
            UISwipe.UIS.dOnDragBegin += DragBegin;
            UISwipe.UIS.dOnDragEnd += DragEnd;
        }
	}

    public void DragBegin()
    {
        bOff = false;
    }

    public void DragEnd()
    {
        bOff = true;
        fTimer = 0f;
    }

    /// <summary>
    /// Delayed release used by the group: index 4 waits 0.1 s before the return starts.
    /// </summary>
    public void DragEnd(int index)
    {
        Invoke("TurnOff", index * 0.025f);
    }

    void TurnOff()
    {
        bOff = true;
        fTimer = 0f;
    }

    public void Drag(float dragDist, DirectionType dir)
    {
       myRect.anchoredPosition = Vector2.Lerp(onPos, offPos, animCurve.Evaluate(dragDist));
    }

    void FixedUpdate()
    {
        if (bOff)
        {
            fTimer += Time.deltaTime * returnSpeed;

            // Lerping from the current position covers a share of the remaining distance each
            // step, so the snap below is needed to land exactly on onPos.
            myRect.anchoredPosition = Vector2.Lerp(myRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));

            if (fTimer >= 1f)
            {
                myRect.anchoredPosition = onPos;
                bOff = false;
            }
        }
    }
}
