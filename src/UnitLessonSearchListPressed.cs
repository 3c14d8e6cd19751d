/*
 * List entry that, when pressed, asks WordSearchManager to load its unit and lesson, and grows by
 * 6% while hovered.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UnitLessonSearchListPressed : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public WordSearchManager manager;

    public int unit;
    public int lesson;

    public void OnPointerDown(PointerEventData eventData)
    {
        manager.LoadTheUnitLessonList(unit, lesson);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = Vector3.one * 1.06f;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }
}
