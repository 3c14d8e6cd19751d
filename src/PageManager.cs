/*
 * Holds a page's header canvas, unit and lesson indices, and its list of module objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageManager : MonoBehaviour
{
    public GameObject HeaderCanvas;


    public int UnitIndex;
    public int LessonIndex;



    public List<GameObject> ListOfModulesInTask = new List<GameObject>();
}
