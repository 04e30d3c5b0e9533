/*
 * Exposes one shared animation curve through a static reference set in Awake; the last instance to
 * wake replaces any earlier one.
 */
using UnityEngine;

public class UIMoveCurve : MonoBehaviour {

    public static UIMoveCurve UIMC;

    public AnimationCurve animCurve;
    
    void Awake()
    {
        UIMC = this;
    }

}
