/*
 * Spins the assigned RectTransform 3 degrees about its z axis every physics step, clockwise as
 * seen from the front, independent of frame rate.
 */
using UnityEngine;

public class SpriteRotation : MonoBehaviour {

    public RectTransform myRect;

	// Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        myRect.Rotate(0f, 0f, -3f);
    }
}
