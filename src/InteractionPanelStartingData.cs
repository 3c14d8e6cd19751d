/*
 * Asset with two parallel lists that pair each of 18 interaction-panel button names with a
 * starting-state integer; every default state is 1.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu()]
public class InteractionPanelStartingData : ScriptableObject
{
    public List<int> interactiveButtonStartingState = new List<int>() { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,1,1,1,1};
    public List<string> interactiveButtonName = new List<string>() { "Home", "GoUp", "Back", "Next", "BookType", "Reset", "Check", "ShowAll", "ShowMore", "WordSearch", "WordList", "GrammarReference", "ShowVideo", "Timer", "Captions", "Play", "Pause", "Stop"};
}
