using UnityEngine;

/// <summary>
/// This class holds no behaviour, and both Unity callbacks are empty.
/// </summary>
public class DragAndDropSoloCheckIsEmpty : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
