/*
 * Slides a panel between y 0 (closed) and 78 (open) with LeanTween, tracking a four-state
 * WindowState. A press during a slide reverses it by cancelling the running tween through its
 * stored id and starting a new one. ChangeState, run when a tween completes, turns Opening into
 * Opened and Closing into Closed.
 */
using UnityEngine;

public class TogglePanel : MonoBehaviour
{
    public LeanTweenType easetype;
    private int TweenID;
    public WindowState thisWindow;
    


    public void CloseMyPanel(bool closeInstantly = false)
    {
        //set all the children panel to deactivate
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).tag!="IgnoreMe")
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
           
        }

       switch(thisWindow){
        case WindowState.Opened:
            //became closing 
            thisWindow = WindowState.Closing;
            if (closeInstantly)
            {
                TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, 0).setOnComplete(ChangeState).setEaseInCubic().id;
            }
            else
            {
                // A normal close waits 0.2 s and eases in, while closing from Opening reverses at
                // once with no delay.
                TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, 0.7f).setOnComplete(ChangeState).setEaseInCubic().setDelay(0.2f).id;
            }

            
            break;


        case WindowState.Opening:
            //we shut the panel
            LeanTween.cancel(TweenID);
            thisWindow = WindowState.Closing;
            TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, closeInstantly ? 0 : 0.6f).setOnComplete(ChangeState).id;
            break;
       }

      


        

    }


    /// <summary>
    /// Only Closed and Closing start an opening; while Opening or Opened a call does nothing.
    /// </summary>
    public void OpenMyPanel()
    {

        switch(thisWindow)
        {
        case WindowState.Closed:
            thisWindow = WindowState.Opening;
            TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 78, 0.6f).setEase(easetype).setOnComplete(ChangeState).id;
            break;
        


        case WindowState.Closing:
            
            LeanTween.cancel(TweenID);
            thisWindow = WindowState.Opening;
            TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 78, 0.6f).setOnComplete(ChangeState).id;
            break;
        }

    
    }

    public void ChangeState()
    {
        if(thisWindow==WindowState.Closing)
        {
            thisWindow = WindowState.Closed;
        }
        else if (thisWindow == WindowState.Opening )
        {
            thisWindow = WindowState.Opened;

        }
    }
}
