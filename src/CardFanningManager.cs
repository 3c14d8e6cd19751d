/*
 * Holds a list of animation objects assigned in the inspector and has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardFanningManager : MonoBehaviour {

    public List<GameObject> Animations = new List<GameObject>();
}
