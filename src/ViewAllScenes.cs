/*
 * Start and Update are empty, so attaching this component has no runtime effect.
 */
using UnityEngine;

public class ViewAllScenes : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
