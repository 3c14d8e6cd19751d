/*
 * A small check button that starts disabled. Once enabled, each press flips isPressed and asks the
 * IInteractiveModuleLogic on myLogic to check the answers. It shows Correct or Wrong while
 * pressed, and Default when released. The Silently methods set the look and state without calling
 * Check.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SmallCheckButton : MonoBehaviour, IPointerDownHandler
{
    public bool isPressed = false;

    public Sprite Dissabled;
    public Sprite Default;
    public Sprite Correct;
    public Sprite Wrong;

    public Image myImage;
    public bool isAllCorrect = false;

    public GameObject myLogic;

    public void Start()
    {
        DisableSmallButton();
    }

    public void SmallCheckPressed()
    {
        isPressed = !isPressed;
        // Check is called on every press, including the one that releases the button, with the new
        // isPressed value. Its result is stored before the sprite is chosen.
        isAllCorrect = myLogic.GetComponent<IInteractiveModuleLogic>().Check(isPressed, true);

        if (isPressed)
        {
            SilentlyToggle();
        }
        else
        {
            SilentlyUntoggle();
        }
    }

    public void DisableSmallButton()
    {
        myImage.sprite = Dissabled;
        // With raycastTarget off, this Image no longer receives pointer events, so OnPointerDown
        // does not fire while disabled.
        myImage.raycastTarget = false;
    }

    public void EnableSmallButton()
    {
        myImage.raycastTarget = true;
        // A button that was pressed before being disabled comes back showing its stored result,
        // not Default.
        if (isPressed)
        {
            SilentlyToggle();
        }
        else
        {
            myImage.sprite = Default;
            myImage.raycastTarget = true;
        }
    }

    public void SilentlyUntoggle()
    {
        isPressed = false;
        myImage.sprite = Default;
    }

    public void SilentlyToggle(int wrongAnswers = -1)
    {
        isPressed = true;
        // -1 means no new result, so the stored isAllCorrect decides the sprite. 0 wrong answers
        // marks the button correct; any other count marks it wrong.
        if (wrongAnswers != -1)
        {
            if(wrongAnswers == 0)
            {
                isAllCorrect = true;
            }
            else
            {
                isAllCorrect = false;
            }
        }

        if (isAllCorrect)
        {
            myImage.sprite = Correct;
        }
        else
        {
            myImage.sprite = Wrong;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SmallCheckPressed();
    }
}
