/*
 * Holds inspector-set data for a button group: total height and length, a title label and button
 * transforms.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
public class MultipleButtonsTogether : MonoBehaviour
{
    public int ComponentsTotalHeight = 0;
    public int ComponentsTotalLength = 0;
    public TMP_Text titleText;
    public List<Transform> buttonList; 
}
