/*
 * Shrinks every descendant of this object once, recursing through the whole hierarchy. Text has
 * its font size lowered by oldFontSize minus newFontSize. Rect sizes are scaled by multiplier.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResizeComponents : MonoBehaviour {

    public float multiplier = .6428f;
    public float newFontSize = 22.5f;
    public float oldFontSize = 35f;
    public bool pressedOnce = false;

    public void Resize ()
    {
        // pressedOnce keeps repeat calls from shrinking again.
        if (!pressedOnce)
        {
            pressedOnce = true;
            ReturnLoop(this.transform);
        }
    }

    public void ReturnLoop(Transform theParent)
    {       
        for (int i = 0; i < theParent.childCount; i++)
        {
            if (theParent.GetChild(i).GetComponent<TMP_Text>())
            {
                // With the defaults, a 35 font becomes 22.5 and a 100 by 50 rect becomes about
                // 64.3 by 32.1; 22.5 / 35 matches the default multiplier. Text with a
                // ContentSizeFitter keeps its rect size.
                theParent.GetChild(i).GetComponent<TMP_Text>().fontSize += newFontSize - oldFontSize;

                if(!theParent.GetChild(i).GetComponent<ContentSizeFitter>())
                    theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta * multiplier;
            }
            else
                theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta * multiplier;

            ReturnLoop(theParent.GetChild(i).transform);
        }   
    }
}
