/*
 * Drives a UI button that locks after a click. Hovering scales it, and after 0.6 seconds an info
 * bubble pops up; a click paints it toggled or disabled, turns off raycasts and plays a bounce.
 * Awake looks up the renderers from myButtonImageHolder and its first child, so that object must
 * be assigned and have an Image child before any colour method runs. Colours come from the shared
 * genericButtoninfo asset. isActive and the root Image's raycastTarget move together through
 * EnableInteraction and DisableInteraction, and the interface isActive reports that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyUIAVButton : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler,
    IPointerClickHandler
{
    public InteractionGroupInfo genericButtoninfo;

    [Header("Button Settings")] 
    public Sprite icon1;
    public Sprite frontButton;
    [HideInInspector] public Image iconRenderer;
    [HideInInspector] public Image buttonRenderer;
    public CanvasRenderer glowRenderer;
    public GameObject myButtonImageHolder;
    [SerializeField] private GameObject buttonGlow;
    public LeanTweenType easeType;
    public bool isStopButton;
    const float animationTime = 0.2f;
    public bool isActive = true;
    public bool isToggled = false;
    public GameObject InfoBubble;
    System.Collections.IEnumerator InfoCoroutine;
    float timecounter = 0;


    public void Awake()
    {
        buttonRenderer = myButtonImageHolder.GetComponent<Image>();
        // The icon Image must sit on the holder's first child; GetChild(0) throws if there is
        // none.
        iconRenderer = myButtonImageHolder.transform.GetChild(0).GetComponent<Image>();
    }

    /// <summary>
    /// Waits until 0.6 seconds of game time have passed since the pointer entered. It then shows
    /// the bubble and queues a LeanTween sequence: widen to full X scale in 0.16 s, hold 3 s, then
    /// shrink back to zero width. Stopping the coroutine during the wait keeps the bubble hidden.
    /// </summary>
    System.Collections.IEnumerator ShowInfo_coroutine()
    {
        timecounter= Time.time;
        while (Time.time<timecounter+ .6f)
        {
            yield return null;
        }
        InfoBubble.SetActive(true);
        LTSeq seq = LeanTween.sequence();
        seq.append(LeanTween.scaleX(InfoBubble, 1f, .16f));
        seq.append(3f);
        seq.append(LeanTween.scaleX(InfoBubble, 0f, .16f));
        yield return null;
    }

    public bool isToggleOn()
    {
        return false;
    }


    /// <summary>
    /// Flips the holder by -180 degrees on Y and tweens it back to 0 over 0.4 s, re-enabling
    /// interaction when the flip ends.
    /// </summary>
    void SwitchButton()
    { 
        iconRenderer.color = genericButtoninfo.normalIconColor; 
        myButtonImageHolder.transform.Rotate(new Vector3(0, -180, 0));
        LeanTween.rotateY(myButtonImageHolder, 0f, .4f).setEase(easeType).setOnComplete(EnableInteraction);
    }

    public void TurnOffButton()
    {
        DisableInteraction();
        SetButtonToGray();
    }

    public void TurnOnButton()
    {
        EnableInteraction();
        SetButtonToNormalState();
    }
    public void DisableInteraction()
    {
        isActive = false;
        GetComponent<Image>().raycastTarget = false;
    }
    public void EnableInteraction()
    {
        isActive = true;
        GetComponent<Image>().raycastTarget = true;
    }
    public void Complain()
    {

    }
    public void SetButtonToGray()
    { 
        iconRenderer.color = genericButtoninfo.disabledIconColor;
        buttonRenderer.color = genericButtoninfo.disabledButtonColor;
    }
    void SetButtonToNormalState()
    {
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
        iconRenderer.sprite = icon1;
        iconRenderer.color = genericButtoninfo.normalIconColor;
    }
    public void SetButtonToToggledState()
    {
        buttonRenderer.color = genericButtoninfo.toggledButtonColor;
        iconRenderer.color =Color.yellow;
        GetComponent<Image>().raycastTarget = false;
    }
    /// <summary>
    /// Flips isActive first, then TurnOnButton or TurnOffButton sets the flag again, together with
    /// raycasts and colours.
    /// </summary>
    public void ActivateOrDeactivateButton()
    {
        isActive = !isActive;
        if (isActive)
        {
            TurnOnButton();
        }
        else
        {
            TurnOffButton();
        }
    }
    void MouseEnterAnimation()
    { 
        LeanTween.scale(gameObject, Vector3.one * 1.1f, animationTime).setEaseInCirc();
    }

    void MouseExitAnimation()
    {

            LeanTween.scale(gameObject, Vector3.one, animationTime).setEaseInCirc();
    }


    void ButtonClickedAnimation()
    { 
        LeanTween.scale(gameObject, Vector3.one, animationTime / 1.4f).setEaseInElastic();
        // The second tween waits one tween length, about 0.143 s, so the two elastic scales run
        // back to back for about 0.29 s in total.
        LeanTween.scale(gameObject, Vector3.one, animationTime / 1.4f).setDelay(animationTime / 1.4f).setEaseInElastic(); ;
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
    public void OnPointerExit(PointerEventData eventData)
    {
        StopCoroutine(InfoCoroutine);
        // Once a click has disabled the button, the exit scale tween is skipped; the click
        // animation already returns the scale to one.
        if (isActive)
            MouseExitAnimation();
        InfoBubble.SetActive(false);
        // A near-instant tween zeroes the bubble width so the next reveal grows from nothing.
        LeanTween.scaleX(InfoBubble, 0f, .01f);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
          
        // The toggled colour is set first and kept for normal buttons; a stop button overwrites it
        // with the disabled colours.
        buttonRenderer.color = genericButtoninfo.toggledButtonColor;
        if (isStopButton)
        {
            iconRenderer.color = genericButtoninfo.disabledIconColor;
            buttonRenderer.color = genericButtoninfo.disabledButtonColor;
        }
        else
        {  
            iconRenderer.color =Color.yellow;
        }
        // Raycasts stay off after a click until EnableInteraction, SillentyUntoggle or
        // TurnOnButton runs.
        DisableInteraction();
        ButtonClickedAnimation();
    }

    public void Setup()
    {
        glowRenderer = MyGameUtilities.ReturnDecendantOfParent(gameObject, "ButtonGlow").GetComponent<CanvasRenderer>();
    }

    public void SillentyUntoggle()
    {
        EnableInteraction();
        iconRenderer.color = genericButtoninfo.normalIconColor; 
        buttonRenderer.color = genericButtoninfo.normalButtonColor;

    }
    
    public void SillentyToggle()
    { 
        iconRenderer.color = Color.yellow ;
        buttonRenderer.color = genericButtoninfo.toggledButtonColor;

    }
    public void HighlightButton()
    {
        SillentyToggle();
        iconRenderer.color = Color.yellow;
    }
}
