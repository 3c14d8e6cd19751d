/*
 * Clears the book's review-mode flag once, when this object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeactivateReviewMode : MonoBehaviour {

    void Start ()
    {
        BookNavigation.isReviewMode = false;
    }

}
