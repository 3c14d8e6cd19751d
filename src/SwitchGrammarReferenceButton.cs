/*
 * A language switch for the grammar reference. Each press tells the GrammarReferenceManager to
 * switch, flips IsEnglish, and shows the English or Greek texture to match. Hovering stretches it
 * vertically by enlarge and moves it to y 14.9. Leaving restores scale 1 and moves it back to 16.9
 * with an elastic ease.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwitchGrammarReferenceButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Texture English;
    public Texture Greek;
    public bool IsEnglish = true;
    public GrammarReferenceManager grammarReferenceManager;

    public float enlarge;

    public void OnPointerDown(PointerEventData eventData)
    {        
        // The manager is told before IsEnglish flips, and IsEnglish affects only which texture
        // this button shows.
        grammarReferenceManager.SwitchLanguageInGrammarReference();
        IsEnglish = !IsEnglish;

        if (IsEnglish)
        {
            GetComponent<RawImage>().texture = English;
        }
        else
        { 
            GetComponent<RawImage>().texture = Greek;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.scaleY(gameObject, enlarge, 0.1f);
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 14.9f, 0.1f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.scaleY(gameObject, 1f, 0.1f);
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 16.9f, 0.1f).setEaseInElastic();
    }

    /// <summary>
    /// Returns the button to English without calling the manager.
    /// </summary>
    public void ResetButton()
    {
        GetComponent<RawImage>().texture = English;
        IsEnglish = true;
    }

}
