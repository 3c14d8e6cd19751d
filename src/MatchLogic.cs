/*
 * Runs a matching exercise in which the learner pairs sender dots with receiver dots by drawing
 * lines between them. DotClicked sends each click to SenderPressed or ReceiverPressed, which keep
 * at most one pending sender and one pending receiver, break any link a clicked dot already has,
 * and start DrawLine once both sides are chosen. NumberOfSlotsActive and NumberOfSlotsChecked
 * count connected and checked pairs and drive the GameMaster's check toggle. Check grades the
 * pairs. ShowAll overlays green answer lines with input locked, and ReInstatePlayerSelections
 * restores the learner's state afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class MatchLogic : MonoBehaviour, IInteractiveModuleLogic
{
    /// <summary>
    /// Senders and Receivers are paired by index: ShowAll joins Senders[i] to Receivers[i] as the
    /// answer, so the lists need equal length. A dot's ID is stored as its partner's linkedID and
    /// used to index the opposite list, so each ID must match the dot's position in its list.
    /// </summary>
    public List<MatchDot> Senders = new List<MatchDot>();
    public List<MatchDot> Receivers = new List<MatchDot>();
    /// <summary>
    /// Holds the first segment of each learner-drawn line. IndexOf on a dot's lineConnected finds
    /// the entry to destroy when a link is broken.
    /// </summary>
    public List<GameObject> Lines = new List<GameObject>();

    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;

    public Sprite BackgroundImage;

    /// <summary>
    /// Active counts senders with a connected line, whose solo check button is enabled. Checked
    /// counts those whose solo check is selected. The main check toggle looks on when the two are
    /// equal.
    /// </summary>
    public int NumberOfSlotsActive;
    public int NumberOfSlotsChecked;

    public GameObject DrawLinePrefab;
    public IEnumerator LineCreatorCoroutine;
    public Transform LineContainer;
    public Transform ShowAllLinesContainer;

    /// <summary>
    /// Opaque green (R 0, G 0.8, B 0), used only for Show All answer lines.
    /// </summary>
    public Color ValrirexGreen = new Color(0, .8f, 0f, 1f);


    /// <summary>
    /// The pending half of a pair. It is set when a dot is clicked and cleared when that dot is
    /// clicked again or once a line has been drawn.
    /// </summary>
    public MatchDot lastClickedSender;
    public MatchDot lastClickedReceiver;



    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public LeanTweenType easeType;
    public Transform CanvasTransform;
    private IEnumerator PlayingAudioCoroutine;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;

    }

    /// <summary>
    /// When checking, it selects each solo check button that is usable (raycast target on) and not
    /// yet selected, grading those with a line through SoloCheck. Buttons already selected are not
    /// graded again, so the sound reflects only newly checked pairs. Unchecking deselects every
    /// selected sender and clears the main toggle. Always returns false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        int numberOfWrongAnswers = 0;

        if (checkToggled)
        {
            // go through every check buttons and if raycast hit, turn button on and tell game master that, hence turn button clean check on.


            for (int i = 0; i < Senders.Count; i++)
            {
                if (Senders[i].soloCheckButton.GetComponent<Image>().raycastTarget)
                {
                    if (!Senders[i].soloCheckButton.isSelected)
                    {
                        Senders[i].soloCheckButton.isSelected = true;

                        if (Senders[i].lineConnected != null)
                        {
                            if (!Senders[i].SoloCheck(false))
                            {
                                numberOfWrongAnswers++;
                            }
                        }

                    }
                }


                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            
            
        }
        else
        {
            for (int i = 0; i < Senders.Count; i++)
            {
                if (Senders[i].soloCheckButton.isSelected)
                {
                    Senders[i].SoloUncheck();
                    Senders[i].soloCheckButton.isSelected = false;
                }

                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }

            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();


        }



        // The correct sound needs zero wrong answers. A newly selected sender with no line is not
        // graded, so it never counts as wrong.
        if (checkToggled)
        {
            if (playSound)
            {
                if (numberOfWrongAnswers == 0)
                {
                    PlaySound(true);
                }
                else
                {
                    PlaySound(false);
                }
            }
        }

        return false;

    }

    /// <summary>
    /// All coroutines are built first and then started. StartCoroutine runs each DrawLine up to its
    /// yield at once, so the green lines appear within this call. The learner's LineContainer is
    /// hidden rather than destroyed, so ReInstatePlayerSelections can bring it back.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        List<IEnumerator> lineCoroutines = new List<IEnumerator>();

        if (showAllPressed)
        {
            LineContainer.gameObject.SetActive(false);
            for (int i = 0; i < Senders.Count; i++)
            {
                Senders[i].GetComponent<Image>().raycastTarget = false;
                Receivers[i].GetComponent<Image>().raycastTarget = false;
                Senders[i].soloCheckButton.GetComponent<Image>().raycastTarget = false;
                // Passing true keeps these lines out of Lines and leaves the dots' link fields
                // untouched.
                lineCoroutines.Add(DrawLine(Senders[i].transform, Receivers[i].transform, true));
            }
            for (int i = 0; i < Senders.Count; i++)
            {
                StartCoroutine(lineCoroutines[i]);
            }
        }

        // Solo check buttons are hidden even when showAllPressed is false.
        for (int i = 0; i < Senders.Count; i++)
        {
            Senders[i].soloCheckButton.gameObject.SetActive(false);
        }
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < Senders.Count; i++)
        {
            Senders[i].soloCheckButton.gameObject.SetActive(true);
        }

       
        Debug.Log("rein");

        for (int i = 0; i < Receivers.Count; i++)
        {
            Receivers[i].GetComponent<Image>().raycastTarget = true;

        }

        // A sender with a line gets a clickable solo button. An unchecked sender becomes clickable
        // again. A checked sender stays locked as ShowAll left it, and its linked receiver is
        // locked too, so a checked pair cannot be changed.
        for (int i = 0; i < Senders.Count; i++)
        {
            if (Senders[i].lineConnected != null)
            {
                Senders[i].soloCheckButton.GetComponent<Image>().raycastTarget = true;
            }

            if (Senders[i].soloCheckButton.isSelected == false)
            {
                Senders[i].GetComponent<Image>().raycastTarget = true;

            }
            else
            {

                Receivers[Senders[i].linkedID].GetComponent<Image>().raycastTarget = false;
            }
        }

        // Destroy is deferred until the end of the frame, so the children are still present and
        // indexing up to childCount stays valid through this loop.
        for (int i = 0; i < ShowAllLinesContainer.childCount; i++)
        {
            Destroy(ShowAllLinesContainer.GetChild(i).gameObject);
        }

        LineContainer.gameObject.SetActive(true);

        // The GameMaster's check button state is switched back only when at least one pair is
        // connected.
        if (NumberOfSlotsActive > 0)
        {
            gameMaster.SwitchButtonState(UIButton.Check);
        }


    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// Assigns the clip to the GameMaster's shared AudioSource and calls Play, which restarts that
    /// source and cuts off whatever it was playing.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
            
        }
        else
        {
            gameMaster.audioSource.clip = Wrong;
        }

        gameMaster.audioSource.Play();
    }


    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads()
    {

    }

    public Modules ReturnModuleType()
    {
        return Modules.Match;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {

    }


    /// <summary>
    /// Routes the click by the dot's isReceiver flag.
    /// </summary>
    public void DotClicked(MatchDot matchDot)
    {
        if (matchDot.isReceiver)
        {
            ReceiverPressed(matchDot);
        }
        else
        {
            SenderPressed(matchDot);
        }
    }


    public int lineCounter;

    /// <summary>
    /// Clicking the pending sender again shrinks its marker and cancels the selection. Otherwise
    /// the new sender becomes pending, scaled to twice its size, and any previous sender is scaled
    /// back. Any line the new sender already has is removed. If a receiver is pending, a line is
    /// drawn from that receiver to this sender.
    /// </summary>
    void SenderPressed(MatchDot newDotScript)
    {
        Debug.Log("sender pressed");

        if (lastClickedSender == newDotScript)
        {
            LeanTween.scale(lastClickedSender.transform.GetChild(0).gameObject, Vector2.one, .4f).setEase(easeType);
            lastClickedSender = null;
            return;
        }

        if (lastClickedSender != null)
        {
            LeanTween.scale(lastClickedSender.transform.GetChild(0).gameObject, Vector2.one, .3f).setEase(easeType);

            //scale pressed dot up
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * 2, .3f).setEase(easeType);

        }
        else
        {
            //scale pressed dot up
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * 2, .3f).setEase(easeType);

        }

        lastClickedSender = newDotScript;


        // Breaks the old link: the partner receiver is shrunk and unlinked, and the active count
        // drops. The line is found in Lines by reference, so IndexOf must run before lineConnected
        // is cleared.
        if (newDotScript.lineConnected != null)
        {
            LeanTween.scale(Receivers[newDotScript.linkedID].transform.GetChild(0).gameObject, Vector2.one, .3f).setEase(easeType);

            Receivers[newDotScript.linkedID].lineConnected = null;
            Receivers[newDotScript.linkedID].linkedID = -1;
            newDotScript.linkedID = -1;


            DissableSoloCheckButton(newDotScript);
            int lineOfLastConnection = Lines.IndexOf(newDotScript.lineConnected);
            DestroyImmediate(Lines[lineOfLastConnection]);
            Lines.RemoveAt(lineOfLastConnection);
            newDotScript.lineConnected = null;
        }
        

        // StartCoroutine runs DrawLine synchronously up to its yield, so DrawLine reads
        // lastClickedSender and lastClickedReceiver before they are cleared below.
        if (lastClickedReceiver != null)
        {
           
            LineCreatorCoroutine = DrawLine(lastClickedReceiver.transform, newDotScript.transform, false);

            StartCoroutine(LineCreatorCoroutine);

            EnableSoloCheckButton(lastClickedSender);



            lastClickedSender = null;
            lastClickedReceiver = null;

        }

    }


    /// <summary>
    /// Mirrors SenderPressed for receivers. Here the line is drawn from the pending sender to this
    /// receiver.
    /// </summary>
    void ReceiverPressed(MatchDot newDotScript)
    {
        Debug.Log("receiver pressed");

        if (lastClickedReceiver == newDotScript)
        {
            
            LeanTween.scale(lastClickedReceiver.transform.GetChild(0).gameObject, Vector2.one, .4f).setEase(easeType);
            lastClickedReceiver = null;
            return;
        }

        if (lastClickedReceiver != null)
        {
            //scale down last pressed dot
            LeanTween.scale(lastClickedReceiver.transform.GetChild(0).gameObject, Vector2.one, .3f).setEase(easeType);

            //scale pressed dot up
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * 2, .3f).setEase(easeType);
        }
        else
        {
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * 2, .3f).setEase(easeType);

        }

        lastClickedReceiver = newDotScript;



        if (newDotScript.lineConnected != null)
        {
            LeanTween.scale(Senders[newDotScript.linkedID].transform.GetChild(0).gameObject, Vector2.one, .3f).setEase(easeType);

            // The partner sender is reached through newDotScript.linkedID, so its fields are
            // cleared before either linkedID is reset to -1.
            Senders[newDotScript.linkedID].lineConnected = null;
            DissableSoloCheckButton(Senders[newDotScript.linkedID]);
            Senders[newDotScript.linkedID].linkedID = -1;
            newDotScript.linkedID = -1;

            int lineOfLastConnection = Lines.IndexOf(newDotScript.lineConnected);
            DestroyImmediate(Lines[lineOfLastConnection]);
            Lines.RemoveAt(lineOfLastConnection);
            newDotScript.lineConnected = null;
        }
        


        if (lastClickedSender != null)
        {
            LineCreatorCoroutine = DrawLine(lastClickedSender.transform, newDotScript.transform, false);

            StartCoroutine(LineCreatorCoroutine);

            // The solo check button always belongs to the sender, whichever side was clicked last.
            EnableSoloCheckButton(lastClickedSender);



            lastClickedSender = null;
            lastClickedReceiver = null;

        }
    }


    /// <summary>
    /// Example: with 3 active pairs and 2 checked, selecting the third gives 3 == 3 and the main
    /// toggle looks on. Deselecting one gives 2, and it looks off again.
    /// </summary>
    public void SoloCheckIsSelected(bool isSelected)
    {
        

        if (isSelected)
        {
            NumberOfSlotsChecked += 1;
        }
        else
        {
            NumberOfSlotsChecked -= 1;
        }

        if (NumberOfSlotsChecked == NumberOfSlotsActive)
        {
            
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();

        }
        else
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }


    /// <summary>
    /// The first connected pair, taking the count from 0 to 1, turns the main check button on.
    /// After that, its toggled look follows whether every active pair is checked.
    /// </summary>
    public void EnableSoloCheckButton(MatchDot lastClickedSender)
    {
        NumberOfSlotsActive += 1;
        lastClickedSender.soloCheckButton.EnableSmallButton();


        if (NumberOfSlotsActive == 1)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }

        if (NumberOfSlotsActive > 0)
        {   
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();

            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();

            }
        }


    }

    /// <summary>
    /// Removing the last pair turns the main button off. Otherwise the toggle again reflects
    /// whether checked equals active.
    /// </summary>
    public void DissableSoloCheckButton(MatchDot lastClickedSender)
    {
        NumberOfSlotsActive -= 1;
        lastClickedSender.soloCheckButton.DisableSmallButton();

        if (NumberOfSlotsActive == 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
        }
        else if (NumberOfSlotsChecked == NumberOfSlotsActive)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }
        else
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }


    public GameObject newLine;
    public GameObject newLine2;
    /// <summary>
    /// Creates a line image under LineContainer from StartingPos toward EndingPos. A learner line
    /// is linked to the pending dots and grows by tween. A Show All line is green, full size at
    /// once, and moved under ShowAllLinesContainer. If the straight path is blocked, it draws two
    /// segments through a bend point.
    /// </summary>
    public IEnumerator DrawLine(Transform StartingPos, Transform EndingPos, bool isTemporaryLine)
    {
       
        newLine = Instantiate(DrawLinePrefab, LineContainer);
        if (!isTemporaryLine) Lines.Add(newLine);
        newLine.transform.position = StartingPos.position;
        // Only the first segment of a learner's line goes into Lines (Show All's lines are destroyed
        // with their container's children). The second segment, if any, is parented to it, so
        // destroying the first removes both.
        newLine.name = "Line" + (Lines.Count - 1).ToString();

        

        // Both dots point at the same line GameObject, and each stores the other's ID.
        if (!isTemporaryLine)
        {
            lastClickedSender.lineConnected = newLine;
            lastClickedSender.linkedID = lastClickedReceiver.ID;

            
            lastClickedReceiver.lineConnected = newLine;
            lastClickedReceiver.linkedID = lastClickedSender.ID;
        }
        else
        {
            newLine.GetComponent<Image>().color = ValrirexGreen;
        }

        


        // Direction and length use anchoredPosition, the canvas-space units that the line's
        // sizeDelta is measured in.
        Vector2 direction = (EndingPos.GetComponent<RectTransform>().anchoredPosition - StartingPos.GetComponent<RectTransform>().anchoredPosition).normalized;
        float oldWidth = Vector2.Distance(StartingPos.GetComponent<RectTransform>().anchoredPosition, EndingPos.GetComponent<RectTransform>().anchoredPosition);

        // The raycast works in world space, so the canvas-space length is multiplied by the canvas
        // scale, then shortened by 1.
        Vector2 tangentLineDirection = (Vector2)(EndingPos.position - StartingPos.position).normalized;

        RaycastHit2D theHit = Physics2D.Raycast(StartingPos.position, tangentLineDirection, CanvasTransform.localScale.x * oldWidth - 1f);


        // A hit means a collider lies on the straight path, so the line is bent.
        if (theHit.collider != null)
        {

            // The bend point's x lies 42% of the horizontal gap from the start, and its y lies 20
            // below the end. Example: start (0,0) and end (500,-300) give radius 210 and bend
            // point (210,-320).
            float circleRadius = (EndingPos.GetComponent<RectTransform>().anchoredPosition.x -
                                  StartingPos.GetComponent<RectTransform>().anchoredPosition.x) * .42f;




            Vector2 meetingXCoordinate = new Vector2(StartingPos.GetComponent<RectTransform>().anchoredPosition.x + circleRadius, EndingPos.GetComponent<RectTransform>().anchoredPosition.y - 20f);

            //Instantiate Raycast dot to find the meeting Point.
            GameObject newMeetingPoint = new GameObject();
            newMeetingPoint.name = "dadot";
            newMeetingPoint.transform.SetParent(entries_Container.transform);
            newMeetingPoint.AddComponent<RectTransform>();
            newMeetingPoint.GetComponent<RectTransform>().anchoredPosition = meetingXCoordinate;


            // If the path from the start to that bend point is blocked too, the bend point moves
            // to 20 below the start's height, giving (210,-20) in the example above.
            float bendDistance = Vector2.Distance(StartingPos.GetComponent<RectTransform>().anchoredPosition, meetingXCoordinate);
            tangentLineDirection = (Vector2)(newMeetingPoint.transform.position - StartingPos.position).normalized;
            RaycastHit2D bendHit = Physics2D.Raycast(StartingPos.position, tangentLineDirection, CanvasTransform.localScale.x * bendDistance - 1f);

            if (bendHit.collider != null)
            {
                circleRadius = (EndingPos.GetComponent<RectTransform>().anchoredPosition.x -
                                     StartingPos.GetComponent<RectTransform>().anchoredPosition.x) * .42f;

                meetingXCoordinate = new Vector2(StartingPos.GetComponent<RectTransform>().anchoredPosition.x + circleRadius, StartingPos.GetComponent<RectTransform>().anchoredPosition.y - 20f);
                newMeetingPoint.GetComponent<RectTransform>().anchoredPosition = meetingXCoordinate;

            }



            // The first segment is rotated to aim at the bend point. For (0,0) to (210,-320), its
            // width is about 382.7 and rot_z about -56.7 degrees.
            Vector2 circleConnectDirection = (meetingXCoordinate - StartingPos.GetComponent<RectTransform>().anchoredPosition).normalized;

            float newWidth = Vector2.Distance(StartingPos.GetComponent<RectTransform>().anchoredPosition, meetingXCoordinate);
            float rot_z = Mathf.Atan2(circleConnectDirection.y, circleConnectDirection.x) * Mathf.Rad2Deg;
            newLine.transform.localEulerAngles = new Vector3(0f, 0f, rot_z);





            //Second Line
            newLine2 = Instantiate(DrawLinePrefab, LineContainer);

            if (isTemporaryLine)
            {
                newLine2.GetComponent<Image>().color = ValrirexGreen;
            }

            // The second segment starts at the bend point's world position and aims at the end. In
            // the example it runs from (210,-320) to (500,-300), with a width of about 290.7.
            newLine2.transform.position = newMeetingPoint.transform.position;
            newLine2.name = "Line" + (Lines.Count - 1).ToString();


            direction = (EndingPos.GetComponent<RectTransform>().anchoredPosition - meetingXCoordinate).normalized;
            oldWidth = Vector2.Distance(meetingXCoordinate, EndingPos.GetComponent<RectTransform>().anchoredPosition);
            float rot_z2 = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            newLine2.transform.localEulerAngles = new Vector3(0f, 0f, rot_z2);


            if (isTemporaryLine)
            {
                newLine.GetComponent<RectTransform>().sizeDelta = new Vector2(newWidth, 10f);
                newLine2.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, 10f);

                newLine.transform.SetParent(ShowAllLinesContainer);
                newLine2.transform.SetParent(ShowAllLinesContainer);
            }
            else
            {
                // The tweens play in order, each over 0.2 seconds: the first segment grows to
                // newWidth + 2, then the second grows to its full length.
                LTSeq lineSequence = LeanTween.sequence(true);

                lineSequence.append(LeanTween.value(newLine, 0, newWidth + 2, .2f).setOnUpdate(LineIncrease));
                lineSequence.append(LeanTween.value(newLine2, 0, oldWidth, .2f).setOnUpdate(LineIncrease2));

                // SetParent keeps world position by default, so the second segment stays where it
                // was placed.
                newLine2.transform.SetParent(newLine.transform);
            }

        }
        else
        {
            
            // In the straight case there is one segment, rotated by the angle of direction.
            float rot_z = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            newLine.transform.localEulerAngles = new Vector3(0f, 0f, rot_z);

            if (isTemporaryLine)
            {
                newLine.GetComponent<RectTransform>().sizeDelta = new Vector2(oldWidth, 10f);
                
                newLine.transform.SetParent(ShowAllLinesContainer);
            }
            else
            {
                LeanTween.value(newLine, 0, oldWidth, .2f).setOnUpdate(LineIncrease);
            }
        }
            
        // All the work happens before this first step. The yield only makes the method a
        // coroutine.
        yield return null;

    }

    /// <summary>
    /// Tween callbacks that set the width of whichever line newLine or newLine2 holds when they
    /// fire, with a fixed height of 10.
    /// </summary>
    public void LineIncrease(float width)
    {
        newLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 10f);
    }
    public void LineIncrease2(float width)
    {
        newLine2.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 10f);
    }


    /// <summary>
    /// Plays on this component's own audioSource with PlayOneShot, which overlaps the current clip
    /// rather than replacing it, unlike PlaySound.
    /// </summary>
    public void PlayCorrect()
    {

        audioSource.PlayOneShot(Correct);
    }
    public void PlayWrong()
    {
        audioSource.PlayOneShot(Wrong);

    }
}
