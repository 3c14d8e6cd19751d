/*
 * Drives a push button whose visuals sit on the myButton child. Hovering grows the whole object
 * and tints a glow CanvasRenderer, a 0.7 second hover shows an info bubble, and a click paints the
 * toggled colour, turns off raycasts and bounces the child. With EnableInteractionAfterClick set,
 * the bounce's completion re-enables the button; otherwise it stays inert until TurnOnButton.
 * glowRenderer is public and is not looked up in Awake, so it must be assigned before hover or
 * colour changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyUIButton : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler,
    IPointerClickHandler
{
    public InteractionGroupInfo genericButtoninfo;
    [Header("Button Settings")]
    [SerializeField] bool isActive = true;
    public int ID;
    [SerializeField] Sprite icon;
   [HideInInspector] public Image iconRenderer;
    [HideInInspector] public Image buttonRenderer;
    public CanvasRenderer glowRenderer;
    public bool EnableInteractionAfterClick;
    public GameObject myButton;
    public GameObject ButtonGlow;
    [SerializeField] LeanTweenType easeType;
    const float transformTime = 0.25f;
    public GameObject InfoBubble;
    System.Collections.IEnumerator InfoCoroutine;
    float timecounter = 0;


    /// <summary>
    /// Waits 0.7 seconds of game time, then shows the bubble, tweens it wide in 0.16 s, holds 3 s
    /// and narrows it in 0.16 s.
    /// </summary>
    System.Collections.IEnumerator ShowInfo_coroutine()
    {
        timecounter= Time.time;
        while (Time.time<timecounter+ .7f)
        {
            yield return null;
        }
        InfoBubble.SetActive(true);
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.scaleX(InfoBubble,1f,.16f));
        seq.append(3f);
        seq.append(LeanTween.scaleX(InfoBubble, 0f, .16f));
        yield return null;
    }

    public void Awake()
    {
        buttonRenderer = myButton.GetComponent<Image>();
        // Resolves the background Image on myButton and the icon Image on its first child.
        iconRenderer = myButton.transform.GetChild(0).GetComponent<Image>();
    }

    public bool isToggleOn()
    {
        return false;
    }


    public void TurnOffButton()
    {
        DisableInteraction();
        SetButtonToGray();
    }

    public void TurnOnButton()
    {
        EnableInteraction();
        SetButtonToNormal();
    }
    void DisableInteraction()
    {
        isActive = false;
        gameObject.GetComponent<Image>().raycastTarget = false;
    }
    /// <summary>
    /// Also resets the background to the normal colour, so a button re-enabled after a click loses
    /// its toggled tint.
    /// </summary>
    void EnableInteraction()
    {
        isActive = true;
        gameObject.GetComponent<Image>().raycastTarget = true;
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
    }
    bool isComplaining = false;
    /// <summary>
    /// Shakes myButton 10 units right and back in a ping-pong loop; isComplaining drops repeat
    /// calls until the loop's completion callback clears it.
    /// </summary>
    public void Complain()
    {
        if (!isComplaining)
        {
            isComplaining = true;
            LeanTween.moveLocal(myButton, Vector3.right * 10f, .125f).setLoopPingPong(3).setOnComplete(ComplainingComplete);
        }
    }
    void ComplainingComplete()
    {
        isComplaining = false;
    }
    void SetButtonToGray()
    { 
        buttonRenderer.color = genericButtoninfo.disabledButtonColor;
        iconRenderer.color = genericButtoninfo.disabledIconColor;
        glowRenderer.SetColor(genericButtoninfo.disabledButtonColor);
    }
    void SetButtonToNormal()
    {
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
        iconRenderer.color = genericButtoninfo.normalIconColor;
        glowRenderer.SetColor(genericButtoninfo.normalButtonColor);
    }
    void MouseEnterAnimation()
    { 
        glowRenderer.SetColor(genericButtoninfo.toggledButtonColor);
        LeanTween.scale(gameObject, Vector3.one * 1.1f, transformTime).setEaseInCirc();
    }

    void MouseExitAnimation()
    {
        
        // Exit restores the normal glow whatever state the button is in.
        glowRenderer.SetColor(genericButtoninfo.normalButtonColor);
        LeanTween.scale(gameObject, Vector3.one, transformTime).setEaseInCirc();
    }

    void ButtonDissabled()
    { 
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
        iconRenderer.color = genericButtoninfo.normalIconColor;
        LeanTween.scale(gameObject, Vector3.one, transformTime).setEaseInCirc();
        glowRenderer.GetComponent<Image>().color = genericButtoninfo.normalButtonColor;
    }
    void ButtonClickedAnimation()
    {
        // The bounce targets myButton, not the root, so the root's hover scale is left for pointer
        // exit to reset.
        if (EnableInteractionAfterClick)
        {
            LeanTween.scale(myButton, Vector3.one, transformTime / 1.4f).setEaseInElastic().setOnComplete(EnableInteraction);
        }
        else
        {   
            LeanTween.scale(myButton, Vector3.one, transformTime / 1.4f).setEaseInElastic();
        }
    }
    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        InfoCoroutine = ShowInfo_coroutine();
        StartCoroutine(InfoCoroutine);
        MouseEnterAnimation();
    }
    /// <summary>
    /// Stops the pending reveal and hides the bubble, zeroing its width so the next reveal starts
    /// narrow.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        MouseExitAnimation();
        StopCoroutine(InfoCoroutine);
        InfoBubble.SetActive(false);
        LeanTween.scaleX(InfoBubble, 0f, .01f);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        buttonRenderer.color = genericButtoninfo.toggledButtonColor;
        DisableInteraction();
        ButtonClickedAnimation();
    }

    public void ActivateOrDeactivateButton()
    {
    }
}
