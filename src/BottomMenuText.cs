/*
 * Positions a bottom menu rect and sizes its TextMeshPro labels from the camera aspect ratio,
 * using min/max values set per language. Start subscribes SetPos to the language-change delegate
 * and also runs it once through a zero-delay Invoke. SetPos maps the aspect into 0..1 between
 * aspectMin and aspectMax, then applies the element whose language matches the current one.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class myUILanguageElement
{           
    public Language myLanguage;
    public float fontSizeMin;
    public float fontSizeMax;
    public float posMin;
    public float posMax;
}

public class BottomMenuText : MonoBehaviour {

    public RectTransform myRect;

    public TextMeshProUGUI[] tmpObjects;
    
    public myUILanguageElement[] elements;

    public float aspectMax;
    public float aspectMin;
    public float yPosMax;    
    public float yPosMin;

	void Start () {

        // SetPos reruns on each language change, so the layout follows the newly chosen language's
        // min/max values.
        LanguageController.LC.dOnChangeLanguage += SetPos;

        Invoke("StartWait", 0f);
    }

    void StartWait()
    {
        SetPos();
    }

    void SetPos()
    {
        if (LanguageController.LC == null)
            return;

        float aspect = Camera.main.aspect;
                
        // Example: aspect 1.5 with aspectMin 1.33 and aspectMax 1.78 gives (1.5-1.33)/0.45, about
        // 0.38.
        float aspectPercent = ConvertRange(aspect, aspectMin, aspectMax, 0f, 1f);

        foreach (myUILanguageElement element in elements)
        {
            if(element.myLanguage == LanguageController.LC.currentLanguage)
            {
                // Vector2.Lerp clamps aspectPercent to 0..1, so the position stops at its end
                // values, while the font size below uses ConvertRange and keeps extrapolating
                // outside the aspect range.
                Vector2 newPos = Vector2.Lerp(new Vector2(element.posMin, yPosMin), new Vector2(element.posMax, yPosMax), aspectPercent);

                myRect.anchoredPosition = newPos;

                foreach (TextMeshProUGUI textObject in tmpObjects)
                {
                    float fontSize = ConvertRange(aspect, aspectMin, aspectMax, element.fontSizeMin, element.fontSizeMax);

                    textObject.fontSize = fontSize;
                }
            }
        }
    }

    //value, rangeAStart, rangeAEnd, rangeBStart, rangeBEnd
    public float ConvertRange(
    float value,
    float rangeAStart, float rangeAEnd,
    float rangeBStart, float rangeBEnd)
    {
        // Plain linear remap. Equal range-A bounds make the divisor zero, which gives infinity or
        // NaN rather than an exception.
        float scale = (value - rangeAStart) / (rangeAEnd - rangeAStart);

        return (scale * (rangeBEnd - rangeBStart)) + rangeBStart;
    }
}
