using UnityEngine;
using TMPro;

/// <summary>
/// Contains no logic.
/// </summary>
public class ResolutionChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
