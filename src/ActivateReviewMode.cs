using UnityEngine;

public class ActivateReviewMode : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Static flag, so review mode stays on for every later BookNavigation lookup until
        // something clears it.
        BookNavigation.isReviewMode = true;
    }


}
