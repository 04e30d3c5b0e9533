/*
 * Shrinks this object toward zero scale as a swipe is dragged, then grows it back to full size
 * after release, using the shared UISwipe events.
 */
using UnityEngine;

public class UIImageFlip : MonoBehaviour {
    public float returnSpeed;
    private float fTimer;
    public bool bOff;
	// Use this for initialization
	void OnEnable () {
        UISwipe.UIS.dOnDrag += Drag;
        UISwipe.UIS.dOnDragBegin += DragBegin;
        UISwipe.UIS.dOnDragEnd += DragEnd;

	}

    void OnDisable()
    {
        UISwipe.UIS.dOnDrag -= Drag;
        UISwipe.UIS.dOnDragBegin -= DragBegin;
        UISwipe.UIS.dOnDragEnd -= DragEnd;
    }



    void DragBegin()
    {
        bOff = false;
        fTimer = 0f;
    }

    void DragEnd()
    {
        bOff = true;
        // The return starts from the current scale, which is 1 - dragDist.
        fTimer = transform.localScale.x;
    }

    void Drag(float dragDist, DirectionType dir)
    {
        // dragDist arrives as a 0 to 1 fraction from UISwipe, so a drag of half the turn distance
        // gives half scale.
        transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 0f), dragDist);
    }

    void FixedUpdate()
    {
        if (bOff)
        {
            fTimer += Time.deltaTime * returnSpeed;
            // Lerp clamps its factor, and because the timer starts at the current scale the growth
            // continues from where the drag left it; returnSpeed 2 restores it from 0 in about
            // half a second.
            transform.localScale = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), fTimer);

            if (fTimer >= 1f)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                bOff = false;
            }
        }
    }
}
