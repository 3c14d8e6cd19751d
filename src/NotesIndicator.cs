using UnityEngine;

/// <summary>
/// This script trades spites between the notepad and the tool bar icon. Since scripts 
/// need to be slim and easy to read, this is the best solution.
/// </summary>
public class NotesIndicator : MonoBehaviour
{
    public Sprite BlankNotes;
    public Sprite NotesTick;

    public void NoNotes()
    {
        // The component must sit next to an Image on the same object.
        GetComponent<UnityEngine.UI.Image>().sprite = BlankNotes;
    }
    public void NotesAvailable()
    {
        GetComponent<UnityEngine.UI.Image>().sprite = NotesTick;
    }
    
}
