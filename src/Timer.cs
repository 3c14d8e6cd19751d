/*
 * Runs a minutes-and-seconds countdown panel. Values are set by dragging: TimeDrag calls
 * DragFloat, which steps once per three mouse samples. StartTimer toggles a one-second coroutine
 * between running and paused. At zero the digits shake, a sound plays and the clock is put back
 * into the panel. AnimateClockToToolBar and AnimateClockToTimerPanel move the digits between
 * toolbar and panel, saving and restoring the panel position in TimepPanelLastPosition. Start and
 * reset stop taking raycasts whenever the time is 00:00.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
    public bool isTimerOn;
    public GameMaster gameMaster;
    public int startingMinutes;
    public int startingSeconds;
    public Vector2 hotSpot = Vector2.zero;
    public TMP_Text timerTextMinutes;
    public TMP_Text timerTextSeconds;
    /// <summary>
    /// Mouse position from the previous drag sample; Clicked seeds it so the first comparison is
    /// not made against a stale position.
    /// </summary>
    Vector3 StartPos;
    public float transitionTime = 1f;
   

    /// <summary>
    /// Consecutive drag samples moving up (plusCounter) or down (minusCounter); a step fires when
    /// one reaches three.
    /// </summary>
    int plusCounter;
    int minusCounter;
  
    /// <summary>
    /// Kept so pause and reset stop the same instance; each start creates a new one that continues
    /// from the current minutes and seconds.
    /// </summary>
    IEnumerator TimerCoroutine;


    public AudioClip TimeIsUpSound;

    public TMP_Text StartButtonText;
    public Image StartButton;
    public Image ResetButton;

    public Texture2D cursorTexture;
    public CursorMode cursorMode = CursorMode.Auto;




    public Canvas timerCanvas;
    public GameObject minutesSecondsOBJ;
    public GameObject ToolBarReferencePoint;
    private Vector3 TimepPanelLastPosition;

    public LeanTweenType easeTypeIN;
    public LeanTweenType easeTypeOUT;
    public void StartTimer()
    {
       if(!isTimerOn){

            // Captured before counting so TimerFinished_coroutine can restore the panel to this
            // position at the end.
            TimepPanelLastPosition = gameObject.transform.GetChild(0).transform.localPosition;
            TimerCoroutine = TimerCountDown_coroutine();
            StartCoroutine(TimerCoroutine);

       
            isTimerOn = true;

            StartButtonText.text = "Pause";

        }
       else
       {

            // Pausing keeps startingMinutes and startingSeconds, so the next StartTimer resumes
            // from them.
            StopCoroutine(TimerCoroutine);


            isTimerOn = false;

            StartButtonText.text = "Continue";
       }


    }


    IEnumerator TimerCountDown_coroutine()
    {
      

        // Each pass takes one second off and then waits. Example: 1:00 becomes 0:59 on the first
        // pass; later 0:01 becomes 0:00, and the loop ends after that last one-second wait.
        while (startingMinutes != 0 || startingSeconds != 0)
        {
            if (startingSeconds == 0)
            {
                 
                startingMinutes--;
                // Overwritten at once by DisplayMinutes, which adds the leading zero.
                timerTextMinutes.text = startingMinutes.ToString();
                DisplayMinutes();
                startingSeconds = 59;
            }
            else
            {
                startingSeconds--;
            }

            DisplaySeconds();

            yield return new WaitForSeconds(1);

        }

       StartButtonText.text = "Start";

       isTimerOn = false;

        // Both buttons stop taking raycasts at 00:00, as in TimeDrag and ResetTimer.
        StartButton.raycastTarget = false;

        StartCoroutine(TimerFinished_coroutine());

        ResetButton.raycastTarget = false;
    }


    IEnumerator TimerFinished_coroutine()
    {
        //shake the CLOCK
        gameMaster.timerButton.GetComponent<Image>().raycastTarget = false;



        // Each digit tilts, then swings back and forth 16 times, pauses for 1.6 s, and both ease
        // back upright.
        LTSeq myseq = LeanTween.sequence(true);
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0,35, -35), 0.06f));
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0, 35, -35), 0.06f));
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0, -35, 35), 0.10f).setLoopCount(16));
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0, -35, 35), 0.10f).setLoopCount(16));
        myseq.append(1.6f);
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0, 0, 0), 0.1f).setEaseOutSine());
        myseq.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0, 0, 0), 0.12f).setEaseOutBack());
        


        GetComponent<AudioSource>().PlayOneShot(TimeIsUpSound);

        // After 2.1 s the rotations are set to zero directly, whatever state the sequence has
        // reached by then.
        yield return new WaitForSeconds(2.1f);

        // SET ROTATION TO Straight
        minutesSecondsOBJ.transform.GetChild(0).transform.eulerAngles = Vector3.zero;
        minutesSecondsOBJ.transform.GetChild(1).transform.eulerAngles = Vector3.zero;
        
       
         gameMaster.timerButton.GetComponent<Image>().raycastTarget = true;
         //RESIZE the Tools pannels
         LeanTween.value(gameMaster.timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 202 , 0.3f).setOnUpdate(gameMaster.ResizeSocket);
         LeanTween.moveLocalX(gameMaster.timerButton, 0, 0.3f);

        //RESET POSITION
        minutesSecondsOBJ.transform.SetParent(gameObject.transform.GetChild(0).transform, true);
        minutesSecondsOBJ.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        minutesSecondsOBJ.GetComponent<RectTransform>().anchoredPosition = new Vector3(-7.6f, 0, 0);

        gameObject.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localPosition = TimepPanelLastPosition;








    }

    /// <summary>
    /// Returns true only on the sample that completes a step, with amount -1 or +1. An unchanged y
    /// counts as upward, since only a strictly lower y counts as down. Minutes clamp to 0..99 and
    /// seconds to 0..60.
    /// </summary>
    public bool DragFloat(bool isMinutes)
    {

         int amount=0;
        bool isChanged = false;
        if(StartPos.y>Input.mousePosition.y)
        {
            // The other counter is not reset, so each direction keeps its own count. Example:
            // down, up, down, up, down gives the third down on the fifth sample.
            minusCounter++;
             
            //number of frames that we go down before we have the downcount


            if (minusCounter == 3)
            {
                amount--;


                minusCounter = 0;

                isChanged = true;
            }


            
        }

        else 
        {
            plusCounter++;

            if (plusCounter == 3)
            {

                amount++;

                plusCounter = 0;
                isChanged = true;
            }
        }


        // Updated on every call, so each comparison is against the previous sample.
        StartPos = Input.mousePosition;

        if(isChanged)
        {

            if(isMinutes)
            {
               
                startingMinutes += amount;
                startingMinutes = Mathf.Clamp(startingMinutes, 0, 99);
                
               
               
            }
            else
            {

                startingSeconds += amount;
                startingSeconds = Mathf.Clamp(startingSeconds, 0, 60);
                
            
            }



        }

        return isChanged;


    }

    /// <summary>
    /// Drag changes values only while stopped, but the button check below runs either way: at 00:00
    /// start and reset lose raycasts, otherwise both are re-enabled.
    /// </summary>
    public void TimeDrag(bool isMinutes)
    {

        if (!isTimerOn)
        {
            if (isMinutes)
            {


                if (DragFloat(isMinutes))
                {
                    DisplayMinutes();
                }

            }
            else
            {


                if (DragFloat(isMinutes))
                {
                    DisplaySeconds();
                }

            }


           
            
            
        }


        if (startingMinutes==0 && startingSeconds==0)
        {
            StartButton.raycastTarget = false;
            ResetButton.raycastTarget = false;
        }
        else
        {
            // The start button's flag stands for both buttons, so reset is re-enabled only
            // together with start.
            if (!StartButton.raycastTarget)
            {
                StartButton.raycastTarget = true;
                ResetButton.raycastTarget = true;
            }
        }


    }

    void DisplayMinutes()
    {

         // Pads single digits, so 5 shows as "05" and 12 as "12".
         if(startingMinutes<10)
         {
             timerTextMinutes.text = "0" + startingMinutes.ToString();

         }
         else
         {
             timerTextMinutes.text = startingMinutes.ToString();
         }
       

    }

    void DisplaySeconds()
    {
        if (startingSeconds <10)
        {
            timerTextSeconds.text = "0" + startingSeconds.ToString();
        }
        else
        {
            timerTextSeconds.text = startingSeconds.ToString();
        }

        
    }


    public void Clicked()
    {
        StartPos = Input.mousePosition;
    }


    public void CursorEntered()
    {
         if(!isTimerOn)
         {
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);

         }


    }

    public void CursorExit()
    {
        

        // While the left button is held the custom cursor stays, so dragging out of the field
        // keeps it until MouseReleased.
        if(!Input.GetMouseButton(0))
        {
          



            Cursor.SetCursor(null, Vector2.zero, cursorMode);
        }
        
    }

    public void MouseReleased()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    public void ResetTimer()
    {
        // Guarded because only StartTimer assigns TimerCoroutine.
        if (TimerCoroutine != null) StopCoroutine(TimerCoroutine);
        isTimerOn = false;
        timerTextSeconds.text = "00";
        timerTextMinutes.text = "00";

        startingMinutes = 0;
        startingSeconds = 0;
        StartButtonText.text = "Start";

        StartButton.raycastTarget = false;
        ResetButton.raycastTarget = false;

    }


    public void ClosePanel()
    {
        //SHRINK THE GAME OBJECT TO size of the toolbar pannel and send it to the left
        gameMaster.ToggleTimer();
        
    }




    /// <summary>
    /// Reparents the digits under the toolbar point, keeping world placement, and tweens them to
    /// its origin at 1.1 scale, 53 either side of centre. Meanwhile the panel slides right past its
    /// container edge in half the time, and DisablePanel runs at the end.
    /// </summary>
    public void AnimateClockToToolBar()
    {
      

       minutesSecondsOBJ.transform.SetParent(ToolBarReferencePoint.transform, true);
       LeanTween.scale(minutesSecondsOBJ, Vector3.one*1.1f, transitionTime);

        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(0).gameObject, -53, transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(1).gameObject, 53, transitionTime);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(0).gameObject, Vector3.one , transitionTime);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(1).gameObject, Vector3.one , transitionTime);
        LeanTween.moveLocal(minutesSecondsOBJ, Vector3.zero, transitionTime).setEase(easeTypeIN);

     



         TimepPanelLastPosition = gameObject.transform.GetChild(0).transform.localPosition;
      
        // The target x is half the container width plus half the panel width plus 10. Example: an
        // 800-wide container and a 400-wide panel give 400 + 200 + 10 = 610.
        LeanTween.moveLocalX(gameObject.transform.GetChild(0).gameObject, gameObject.GetComponent<RectTransform>().sizeDelta.x / 2 + gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x / 2 + 10, transitionTime/2).setEaseInBack().setOnComplete(DisablePanel);








    }


    /// <summary>
    /// Reverse of AnimateClockToToolBar: the digits go back under the panel at 76 from centre and
    /// 1.2 scale, and the panel is enabled before it slides back to the saved x.
    /// </summary>
    public void AnimateClockToTimerPanel()
    {
        minutesSecondsOBJ.transform.SetParent(gameObject.transform.GetChild(0).transform, true);
        LeanTween.scale(minutesSecondsOBJ, Vector3.one, transitionTime);

        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(0).gameObject, -76, transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(1).gameObject,  76, transitionTime);
        LeanTween.moveLocal(minutesSecondsOBJ, new Vector3(150, 147, 0), transitionTime).setEase(easeTypeOUT);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(0).gameObject, Vector3.one * 1.2f, transitionTime);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(1).gameObject, Vector3.one * 1.2f, transitionTime);


        EnablePannel();
        LeanTween.moveLocalX(gameObject.transform.GetChild(0).gameObject, TimepPanelLastPosition.x, transitionTime);
    }


    /// <summary>
    /// Hiding through the Canvas and CanvasGroup leaves the object active, so its coroutines and
    /// tweens keep running.
    /// </summary>
    public void DisablePanel()
    {
        gameObject.GetComponent<Canvas>().enabled = false;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;



    }

    public void EnablePannel()
    {   
        gameObject.GetComponent<Canvas>().enabled = true;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }
}
