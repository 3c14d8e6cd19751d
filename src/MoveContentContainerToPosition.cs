/*
 * Each call flips isSelected, and only the call that turns it on moves the content container.
 */
using UnityEngine;

public class MoveContentContainerToPosition : MonoBehaviour
{
    public float heightInPercentage;
    private float ContentContainerHeight;
    public RectTransform WindowImage;
    private float WindowHeight;
    public RectTransform contentContainer;
    private float maxValueContainerCanBeMoved;

    public bool isSelected;

    public void MoveToParagraphPositioning()
    {
        isSelected = !isSelected;
        if(isSelected == true)
        {
            WindowHeight = WindowImage.rect.height;
            ContentContainerHeight = contentContainer.rect.height;

            maxValueContainerCanBeMoved = ContentContainerHeight - WindowHeight;
            // heightInPercentage is used as a fraction of the travel. Example: content 1000 high
            // in a 400-high window gives 600 of travel, so 0.5 sets the anchored position to (0,
            // 300); x is always reset to 0.
            float targetHeight = heightInPercentage * maxValueContainerCanBeMoved;
            contentContainer.anchoredPosition = Vector2.up * targetHeight;
        }
    }
}
