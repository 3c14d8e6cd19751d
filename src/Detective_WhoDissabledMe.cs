/*
 * Defines empty OnEnable and OnDisable callbacks, so enabling or disabling the object runs no code
 * of its own.
 */
using UnityEngine;

public class Detective_WhoDissabledMe : MonoBehaviour
{
    public void OnDisable()
    {
    }

    public void OnEnable()
    {
    }
}
