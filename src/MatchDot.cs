/*
 * One endpoint in a matching exercise. A press goes to the shared MatchLogic, and a short lock
 * blocks repeat clicks. The solo check grades this dot's link by comparing linkedID with ID, then
 * colours the connecting line and its single child green or red, updates the check button, stops
 * clicks on this dot and its linked receiver, and can play a sound. Unchecking turns the line
 * black and makes both dots clickable again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatchDot : MonoBehaviour, IPointerDownHandler
{
    public MatchLogic matchLogic;
    public bool isReceiver;
    public int ID;
    public int linkedID = -1;
    public GameObject lineConnected;
    public bool buttonLocked;
    public SoloCheckButton soloCheckButton;
    public Color ValrirexGreen = new Color(0f, 0.8f, 0f, 1f);
    public void OnPointerDown(PointerEventData eventData)
    {
        if (buttonLocked == false)
        {
            // The lock is set before the coroutine starts, so any press in the next 0.31 seconds
            // is ignored.
            buttonLocked = true;
            StartCoroutine(UnlockButton());
            matchLogic.DotClicked(this);
        }      
    }

    private IEnumerator UnlockButton()
    {
        yield return new WaitForSeconds(0.31f);
        buttonLocked = false;
    }

    public void SoloCheckPressed1(bool playSound)
    {
        // The toggle flips first, and its new state then decides between checking and unchecking.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;

        if (soloCheckButton.isSelected == true)
        {
            SoloCheck(playSound);
        }
        else
        {
            SoloUncheck();
        }
    }
    public void SoloUncheck()
    {
        matchLogic.SoloCheckIsSelected(false);
        GetComponent<Image>().raycastTarget = true;
        matchLogic.Receivers[linkedID].GetComponent<Image>().raycastTarget = true;

        soloCheckButton.ChangeToCheckBlue();

        lineConnected.GetComponent<Image>().color = Color.black;
        if (lineConnected.transform.childCount == 1)
        {
            lineConnected.transform.GetChild(0).GetComponent<Image>().color = Color.black;
        }
    }
    public bool SoloCheck(bool playSound)
    {
        matchLogic.SoloCheckIsSelected(true);
        GetComponent<Image>().raycastTarget = false;

        // A linkedID of -1 means there is no link, so there is no receiver to block.
        if (linkedID != -1)
        {
            matchLogic.Receivers[linkedID].GetComponent<Image>().raycastTarget = false;
        }


        // The link is right only when this dot points at the receiver with its own ID: ID 3 linked
        // to receiver 3 turns green, and ID 3 linked to receiver 5 turns red.
        if (linkedID == ID)
        {
            soloCheckButton.ChangeToCorrect();

            lineConnected.GetComponent<Image>().color = ValrirexGreen;
            if (lineConnected.transform.childCount == 1)
            {
                lineConnected.transform.GetChild(0).GetComponent<Image>().color = ValrirexGreen;
            }
            if (playSound == true)
            {
                matchLogic.PlayCorrect();
            }
            return true;
        }

        else
        {
            soloCheckButton.ChangeToWrong();

            lineConnected.GetComponent<Image>().color = Color.red;
            if (lineConnected.transform.childCount == 1)
            {
                lineConnected.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            if (playSound == true)
            {
                matchLogic.PlayWrong();
            }
            return false;
        }

    }
}
