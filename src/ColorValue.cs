/*
 * Stores a single colour as a serialized field on its object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColorValue : MonoBehaviour {

    public Color myColor;
     
}
