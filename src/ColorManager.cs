/*
 * Holds shared palette colours behind a static reference assigned in Awake.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
    public static ColorManager CM;
    public Color yellowColor, orangeColor, greenColor, blueColor, darkBlueColor, clearColor, badgeLockedColor;

    void Awake()
    {
		CM = this;
    }
}
