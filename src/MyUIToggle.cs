/*
 * Drives a two-state toggle that flips like a card. A click inverts isToggled, blocks input, turns
 * the image holder 90 degrees, swaps the icon at the edge and turns it back, re-enabling input
 * when done. With SwitchIcon, the state shows by swapping icon1 and icon2 and changing the info
 * bubble label; without it, by the background colour. isTurnedOff records TurnOffButton so that a
 * flip finishing later cannot re-enable a turned-off button. The silent toggle methods set state
 * and visuals with no animation and no change to input.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
public class MyUIToggle : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler,
    IPointerClickHandler
{
    public InteractionGroupInfo genericButtoninfo;

    [Header("Button Settings")] 
    public bool makeButtonSound =true;
    public bool isActive =true;
    public Sprite icon1;
    [SerializeField] Sprite icon2;
    [SerializeField] public Sprite frontButton;
    [SerializeField] Sprite backButton;
    [HideInInspector] public Image iconRenderer;
    [HideInInspector] public Image buttonRenderer;
    public CanvasRenderer glowRenderer;
    public GameObject myButtonImageHolder;
    [SerializeField] GameObject buttonGlow;
    public LeanTweenType easeType;
    const float animationTime = 0.2f;
    [SerializeField] public bool isToggled = false;
    [SerializeField] public bool SwitchIcon;
    bool isComplaining = false;
    bool isTurnedOff = false;
    public GameObject InfoBubble;
    System.Collections.IEnumerator InfoCoroutine;
    float timecounter = 0;

    public void Awake()
    {
        buttonRenderer = myButtonImageHolder.GetComponent<Image>();
        iconRenderer = myButtonImageHolder.transform.GetChild(0).GetComponent<Image>();
    }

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
        return isToggled;
    }


    /// <summary>
    /// Applies the current state's icon, label and colours, then snaps the holder to -180 degrees
    /// on Y and tweens it back to 0 over 0.4 s.
    /// </summary>
    void SwitchButton()
    {
        if (isToggled)
        {
            if (SwitchIcon)
            {
                iconRenderer.sprite = icon2;
                InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Coursebook";
            }
            iconRenderer.color = genericButtoninfo.toggledIconColor;
        }
        else
        {
            if (SwitchIcon)
            {
                iconRenderer.sprite = icon1;
                InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Workbook";
                buttonRenderer.color = genericButtoninfo.normalButtonColor;
            }
            iconRenderer.color = genericButtoninfo.normalIconColor;
        }
		myButtonImageHolder.transform.Rotate( new Vector3(0,-180,0));
        if (SwitchIcon)
        {
            LeanTween.rotateY(myButtonImageHolder, 0f, .4f).setEase(easeType ).setOnComplete(SetBackToBlue).setOnComplete(EnableInteraction);
        }
        else
        {
            LeanTween.rotateY(myButtonImageHolder, 0f, .4f).setEase(easeType ).setOnComplete(EnableInteraction);
        }
		
      

    }

    public void TurnOffButton()
    {
        isTurnedOff = true;
        DisableInteraction();
        SetButtonToGray();
    }

    /// <summary>
    /// Restores the visuals for whichever state isToggled holds, so a toggle that is turned off and
    /// on again keeps its state.
    /// </summary>
    public void TurnOnButton()
    {
        isTurnedOff = false;
        EnableInteraction();
        if (isToggled)
        {
            SetButtonToToggledState();
        }
        else
        {
            SetButtonToNormalState();
        }
    }
    void DisableInteraction()
    {
        isActive = false;
        GetComponent<Image>().raycastTarget = false;
    }
    public void EnableInteraction()
    {
        // A flip that ends after TurnOffButton leaves the button off.
        if (isTurnedOff) return;
        isActive = true;
        GetComponent<Image>().raycastTarget = true;
    }
    public void Complain()
    {
        if (!isComplaining)
        {
            isComplaining = true;
            // Shakes the holder 10 units right and back in 0.1 s steps; isComplaining ignores
            // repeat calls until the loop completes.
            LeanTween.moveLocal(myButtonImageHolder, Vector3.right * 10f, .1f).setLoopPingPong(3).setOnComplete(ComplainingComplete);
        }
    }
    void ComplainingComplete()
    {
        isComplaining = false;
    }
    void SetButtonToGray()
    { 
        iconRenderer.color = genericButtoninfo.disabledIconColor;
        buttonRenderer.color = genericButtoninfo.disabledButtonColor;
    }
    /// <summary>
    /// Only resets the background colour; SwitchButton uses it as a flip completion callback.
    /// </summary>
    public void SetBackToBlue()
    {

        buttonRenderer.color = genericButtoninfo.normalButtonColor;
        
    }

    /// <summary>
    /// The icon goes back to icon1 whether or not SwitchIcon is set.
    /// </summary>
    public void SetButtonToNormalState()
    {
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
        
        iconRenderer.sprite = icon1;
        iconRenderer.color = genericButtoninfo.normalIconColor;
    }
    /// <summary>
    /// With SwitchIcon the icon changes and the background takes the normal colour. Otherwise icon1
    /// stays and the background takes the toggled colour.
    /// </summary>
    public void SetButtonToToggledState()
    {
        if(SwitchIcon)
        {
            iconRenderer.sprite = icon2;
            buttonRenderer.color = genericButtoninfo.normalButtonColor;
        }
        else
        {
            iconRenderer.sprite = icon1;
            buttonRenderer.color = genericButtoninfo.toggledButtonColor;

        }
        
        iconRenderer.color = genericButtoninfo.toggledIconColor;

    }

    /// <summary>
    /// Inverts isActive, then TurnOnButton or TurnOffButton sets it again, together with
    /// isTurnedOff, raycasts and colours.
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
        // The glow is reset only for an untoggled button; a toggled one keeps its glow colour.
        if (!isToggled)
            glowRenderer.SetColor(genericButtoninfo.normalButtonColor);
        LeanTween.scale(gameObject, Vector3.one, animationTime).setEaseInCirc();
    }


    /// <summary>
    /// First half of the click flip: applies the new state's colours, label and, with SwitchIcon,
    /// sprite, then rotates the holder edge-on to 90 degrees over 0.2 s. For example, clicking an
    /// untoggled SwitchIcon toggle sets isToggled true, so the icon becomes icon2, the label
    /// changes and the icon takes the toggled colour.
    /// </summary>
    void ButtonClickedAnimation()
    {
        if (isToggled)
        {
            if (SwitchIcon)
            {
               iconRenderer.sprite = icon2;
                InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Coursebook";
            }
            else
            {
                buttonRenderer.color = genericButtoninfo.toggledButtonColor;
            }
            iconRenderer.color = genericButtoninfo.toggledIconColor;
        }
        else
        {
            if (SwitchIcon)
            {
               iconRenderer.sprite = icon1;
                InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Workbook";
            }
            else
            {
                buttonRenderer.color = genericButtoninfo.normalButtonColor;
            }
            iconRenderer.color = genericButtoninfo.normalIconColor;
        }
        LeanTween.rotateY(myButtonImageHolder, 90, animationTime).setOnComplete(TheOtherHalf);
    }
    /// <summary>
    /// Second half: with SwitchIcon, sets the sprite again, then jumps the holder from 90 to -90
    /// degrees on Y and tweens it on to 0 over 0.2 s. Its completion calls EnableInteraction, which
    /// does nothing if TurnOffButton ran in the meantime.
    /// </summary>
    public void TheOtherHalf()
    {
        if (isToggled)
        {
            if (SwitchIcon)
            {
                
                iconRenderer.sprite = icon2;
            }
        }
        else
        {
            if (SwitchIcon)
            {
                if (SwitchIcon)
                {
                    iconRenderer.sprite = icon1;
                }
            }
        }
        myButtonImageHolder.transform.Rotate(new Vector3(0, -180, 0));
        LeanTween.rotateY(myButtonImageHolder, 0f, animationTime).setEase(easeType).setOnComplete(EnableInteraction);
    }
    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // A new reveal coroutine is stored on each enter so that exit can stop that instance.
        InfoCoroutine= ShowInfo_coroutine();

        StartCoroutine(InfoCoroutine);
        MouseEnterAnimation();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        StopCoroutine(InfoCoroutine);
        MouseExitAnimation();
        InfoBubble.SetActive(false);
        LeanTween.scaleX(InfoBubble, 0f, .01f);

    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // The state is inverted before the animation so both halves of the flip read the new
        // value; input stays off until the second half completes.
        isToggled = !isToggled;
        DisableInteraction();
        ButtonClickedAnimation();
    }

    /// <summary>
    /// Sets the untoggled state and visuals directly, without flipping and without touching
    /// isActive or raycasts.
    /// </summary>
    public void SillentyUntoggle()
    {
        isToggled = false;
        if (SwitchIcon)
            iconRenderer.sprite = icon1;
        iconRenderer.color = genericButtoninfo.normalIconColor;
        buttonRenderer.color = genericButtoninfo.normalButtonColor;
    }
    /// <summary>
    /// Toggled counterpart; with SwitchIcon, the background colour is left as it is.
    /// </summary>
    public void SillentyToggle()
    {

        isToggled =true;
        if(SwitchIcon)
            iconRenderer.sprite = icon2;
        else
        {
            buttonRenderer.color = genericButtoninfo.toggledButtonColor;
        }
        iconRenderer.color = genericButtoninfo.toggledIconColor;
    }
}
