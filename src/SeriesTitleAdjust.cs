/*
 * Sets a title's horizontal anchored position between posMin and posMax according to screen
 * aspect, once per enable. The vertical position is kept.
 */
using UnityEngine;

public class SeriesTitleAdjust : MonoBehaviour {

    public RectTransform myRect;

    public float aspectMin;
    public float aspectMax;
    public float posMin;
    public float posMax;

    void OnEnable()
    {   
        // Aspect comes from the main camera's pixel size; for example, 1920 by 1080 gives about
        // 1.78. The lerp clamps aspects outside the range to the end positions.
        float aspect = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;

        float aspectPercent = ConvertRange(aspect, aspectMin, aspectMax, 0f, 1f);

        Vector2 newPos = Vector2.Lerp(new Vector2(posMin, myRect.anchoredPosition.y), new Vector2(posMax, myRect.anchoredPosition.y), aspectPercent);

        myRect.anchoredPosition = newPos;
    }

    //value, rangeAStart, rangeAEnd, rangeBStart, rangeBEnd
    public float ConvertRange(
    float value,
    float rangeAStart, float rangeAEnd,
    float rangeBStart, float rangeBEnd)
    {
        float scale = (value - rangeAStart) / (rangeAEnd - rangeAStart);

        return (scale * (rangeBEnd - rangeBStart)) + rangeBStart;
    }
}
