/*
 * Moves a background circle's vertical anchor to one of two fixed heights depending on camera
 * aspect. This happens on enable and whenever the aspect utility reports a change.
 */
using UnityEngine;

public class PackCircleBGAdjust : MonoBehaviour {

    void OnEnable()
    {
        if(AspectUtility.AU != null)
           AspectUtility.AU.dOnAspectChanged += Adjust;

        Adjust();
    }

    void OnDisable()
    {
        if(AspectUtility.AU != null)
           AspectUtility.AU.dOnAspectChanged -= Adjust;
    }

    void Adjust()
    {
        float aspect = Camera.main.aspect;

        // Example: 16:10 (1.6) and wider screens use 292, while 4:3 (about 1.33) uses 265.
        if (aspect < 1.6f)
        {
            RectTransform rect = GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 265f);
        }

        else
        {
            RectTransform rect = GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 292f);
        }
    }
}
