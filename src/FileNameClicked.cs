/*
 * On press, copies the text of the first child's TMP_Text into the input field.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class FileNameClicked : MonoBehaviour, IPointerDownHandler
{
    public TMP_InputField myInput;

    public void OnPointerDown(PointerEventData eventData)
    {
        myInput.text = this.transform.GetChild(0).GetComponent<TMP_Text>().text;
    }
}
