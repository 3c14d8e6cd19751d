using UnityEngine;

/// <summary>
/// Keeps the highlighted read-along line inside a band of the visible window by tweening the
/// content container's Y.
/// </summary>
public class TestKaraoke : MonoBehaviour
{
    public GameObject line;
    public ListenAndReadLogic listenAndReadLogic;

    public float WindowHeight;
    public float ContentContainerHeight;
    public float TopLimit;
    public float BottomLimit;
    public float TotalY;
    public float amountToMoveContainer;
    public float maxValueContainerCanBeMoved;
    public RectTransform topLimitGG;
    public RectTransform bottomLimitGG;
    public RectTransform MiddleLine;



    public void CalculateTheScrollArea()
    {
        WindowHeight = listenAndReadLogic.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
        ContentContainerHeight = listenAndReadLogic.contentContainer.GetComponent<RectTransform>().rect.height;
        // The band runs from 10% to 90% of the window height; e.g. a 500-unit window gives limits
        // 50 and 450.
        TopLimit = WindowHeight * 0.1f;
        BottomLimit = WindowHeight * 0.9f;
      
    }


    /// <summary>
    /// Recomputes the scroll area each call, so a resized window or grown text is picked up before
    /// the line is measured.
    /// </summary>
    public void CheckPosition()
    {
        RectTransform myContentContainer = listenAndReadLogic.contentContainer.GetComponent<RectTransform>();
        CalculateTheScrollArea();
        //calculate the distance between the line and the window TOP
        float lineY =   line.GetComponent<RectTransform>().anchoredPosition.y; //this is negative
        float parentY = line.transform.parent.GetComponent<RectTransform>().anchoredPosition.y; //this is negative
        // Upper clamp for the container's Y; content shorter than the window gives zero, so the
        // clamps below collapse to zero.
        maxValueContainerCanBeMoved = Mathf.Max(0, ContentContainerHeight - WindowHeight);
        // Both anchored Ys are negative downward, so negating gives the line's distance below the
        // container top.
        TotalY = -lineY - parentY;

        //if the Distance is bigger that of the BOTTTOM line move the container up
        if ((TotalY - myContentContainer.anchoredPosition.y) > BottomLimit)
        {
            // Scrolls so the line sits just under the top band, with a further fixed 41-unit
            // offset.
            amountToMoveContainer = TotalY - TopLimit   -41;
            amountToMoveContainer = Mathf.Clamp(amountToMoveContainer, 0, maxValueContainerCanBeMoved);
         
            LeanTween.moveY(myContentContainer, amountToMoveContainer, 2);
        }

        else if ((TotalY - myContentContainer.anchoredPosition.y) < TopLimit)
        {
            amountToMoveContainer = TotalY - TopLimit   - 41;
            amountToMoveContainer = Mathf.Clamp(amountToMoveContainer, 0, maxValueContainerCanBeMoved);
            LeanTween.moveY(myContentContainer, amountToMoveContainer, 2);
        }



    }

    public void SetBorders()
    {
        WindowHeight = listenAndReadLogic.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
        TopLimit = WindowHeight * 0.1f;
        BottomLimit = WindowHeight * 0.9f;



        //move the border in the container so it has a frame of reference


        topLimitGG.transform.SetParent(listenAndReadLogic.contentContainer);
        bottomLimitGG.transform.SetParent(listenAndReadLogic.contentContainer);

        topLimitGG.sizeDelta = new Vector2(1800, TopLimit);
        // Both guides get the top band's height, which matches the bottom band because the limits
        // are symmetric.
        bottomLimitGG.sizeDelta = new Vector2(1800, TopLimit);

        bottomLimitGG.anchoredPosition = new Vector2(0, -BottomLimit);

        topLimitGG.transform.SetParent(listenAndReadLogic.transform);
        bottomLimitGG.transform.SetParent(listenAndReadLogic.transform);

        MiddleLine.anchoredPosition = new Vector2(0,-WindowHeight/2);
    }

    public void MarkTime()
    {

    }









}
