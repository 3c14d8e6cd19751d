using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// the listened and read logic is very similar to the Listen logic but instead of only sound markers it has indexes in 2 ways. 
/// index as the lines and index as the lines and also the content inside the listenandreadparagraph button script.
/// also it doesnt have checks. it has same long sound, but overall the standard is different
/// </summary>
[ExecuteAlways]
public class ListenAndReadLogic : MonoBehaviour
{
	public GameMaster gameMaster;
	public GameObject VerticalScrollBar1;
	ScrollRect myScrollrect;

	public Sprite backgroundSprite;
	public Transform PlayableSectionsContainer;

	public List<GameObject> PlayableLines = new List<GameObject>();
	public int NumberOfIntoSoundParts = 1;
	public int lastColoredIndex = -1;

	public bool isPaused;
	public bool isContainerMoving;

	public AudioSource audioSource;
	public IEnumerator SingleSoundCoroutine;
	public IEnumerator AllSoundsCoroutine;
	IEnumerator StopWatchCoroutine;

	public int selectedIndex;

	//the whole sound that plays all the buttons is entered here 
	/// <summary>
	/// if you want to check where one playhead ends you put 1 second difference from the total time to be sure that the next playhead will be played. 
	/// also you should play with the order and check if the time is not bigger than the next time.
	/// </summary>
	public List<float> soundMarkers = new List<float>();
	/// <summary>
	/// soundMarkers are times within one long clip. The comment above asks for each marker to be
	/// checked against the next one.
	/// </summary>
	public bool isPlayAllOn;
	public float nextTime;
	public float lastAudioTime;

	public int playAllSelectedIndex = 1;
	public Transform contentContainer;
	/// <summary>
	/// Content height minus mask height, so the furthest the container can scroll.
	/// </summary>
	public float scrollArea; //the differenece between content and mask

	public IEnumerator JobProsessorCoroutine;
	public ListenAndReadParagraphButton lastUsedParagraphButton;
	public List<ClickableSection> clickableSections = new List<ClickableSection>();
	public List<float> lineChecks = new List<float>();
	public List<float> lineChecksFirstLineHeight= new List<float>();


	public float WindowHeight;
	public float ContentContainerHeight;
	public float TopLimit;
	public float BottomLimit;
	public float TotalY;
	public float amountToMoveContainer;
	public float maxValueContainerCanBeMoved;
	public RectTransform topLimitGG;
	public RectTransform bottomLimitGG;
	/// <summary>
	/// Keeps the scroll position so the view can be restored after a pause.
	/// </summary>
	public float PausedPosition;


}
