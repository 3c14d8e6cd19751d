using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// Exercise logic for a table of drop cells. At most one word button (lastClickedDragButton) or one
/// filled cell (lastClickedSlot) is held as the current selection, and the word in a cell is stored
/// as selectedID, an index into words, with -1 meaning the cell is empty.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropLogicForTable : MonoBehaviour, IInteractiveModuleLogic
{
    public bool isTapTap = true;

    [HideInInspector]
    public DragAndDropCell cellUnderDraggingMouse;

    public int numberOfColumns = 2;
    public List<string> WronglyPlacedButCorrected = new List<string>();
    public List<string> words = new List<string>();

    public Sprite BlueButton;
    public Sprite SelectedButton;
    public Sprite DisabledButton;

    public Color ValrirexBlue = new Color(0f / 255f, 102f / 255f, 204f / 255f);
    public Color SelectedBrown = new Color(0.725f, 0.27f, 0f, 1f);

    public List<GameObject> Buttons = new List<GameObject>();
    public bool ThereCanBeOnlyOne = true;
    public int numberOfSlots = -1;
    public List<int> buttonUsageCounter = new List<int>();
    public List<string> SentencesList = new List<string>();
     public GameMaster gameMaster;

    public List<DragAndDropCell> dragAndDropCells = new List<DragAndDropCell>();

    //Need to have reference of this GameObject in order to Instantiate the Buttons
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;

    private const float NormalContextContainerLenght = 812.2f;
    private const int BottomLipDistance = 16;

    /// <summary>
    /// Takes the tap or drag mode from the SettingsManager on the GameMaster, which overrides the
    /// value set in the Inspector.
    /// </summary>
    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
        isTapTap = gameMaster.GetComponent<SettingsManager>().isTapTap;
    }

    public Sprite BackgroundSprite;

    /// <summary>
    /// DestroyImmediate removes the cell objects in the same frame, so new cells can be built right
    /// after this call without the old ones still being in the hierarchy.
    /// </summary>
    public void DeleteOldEntries()
    {
        for(int i = 0; i < dragAndDropCells.Count; i++)
        {
            DestroyImmediate(dragAndDropCells[i].gameObject);
        }
        dragAndDropCells.Clear();
    }

    /// <summary>
    /// Function called when You click a button in the button container, controls general activation of them and turns their sprite to Blue if disabled
    /// </summary>
    /// <param name="buttonScript"></param>
    public void DragButtonClicked(DragAndDropButton buttonScript)
    {
        // A button tap does one of three things: it moves the selection to another enabled button,
        // it deselects the button that is already selected, or it selects a button when nothing is
        // held. A tap on a disabled button is ignored unless another button is already held.
        if (lastClickedDragButton != null)
        {
            if (lastClickedDragButton != buttonScript)
            {
                if (buttonScript.isEnabled)
                {
                    //If TRUE gets the last pressed button and turns it to the blue color, it is disabled
                    ChangeToBlue(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isToggled = false;
                    lastClickedDragButton = buttonScript;
                    ChangeToRed(buttonScript.gameObject);
                    lastClickedDragButton.isToggled = true;
                }
            }
            else
            {
                //Check the case that show we TURN OFF or On the currently Pressed Button
                ChangeToBlue(buttonScript.gameObject);
                lastClickedDragButton.isToggled = false;
                lastClickedDragButton = null;
            }
        }
        else if (buttonScript.isEnabled)
        {
            //If FALSE it isnt clicked, we change it to Red Colour and ready to go, multiple options open, to Red Button or Red Frame/Slot
            lastClickedDragButton = buttonScript;
            ChangeToRed(buttonScript.gameObject);
            lastClickedDragButton.isToggled = true;
        }

        // A tap on a button while a filled cell is selected empties that cell. When each word can
        // be used only once, the word's button is given back and turns blue again.
        if (lastClickedSlot != null)
        {
            if (ThereCanBeOnlyOne)
            {
                // The button is found by comparing its text with words[selectedID], so two buttons
                // with the same text would map to the first one. If no text matches, index 0 is
                // returned.
                int correctButtonIndex = FindCorrectButtonIndex(lastClickedSlot.selectedID);
                Buttons[correctButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                ChangeToBlue(Buttons[correctButtonIndex].gameObject);
            }
            lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            lastClickedSlot.selectedID = -1;
            ShowSoloCheckButton(false, lastClickedSlot.soloCheckButton);
            lastClickedSlot = null;
        }
    }

    /// <summary>
    /// Function called when You click a SLOT FRAME, 4 cases of implementation
    /// </summary>
    /// <param name="cellScript"></param>
    public void DragSlotClicked(DragAndDropCell cellScript)
    {
        if (lastClickedDragButton != null)  //1) We have already clicked on a button
        {
            // With single use on, a filled cell first gives its old word's button back before
            // taking the new word. In that branch the new button is grayed, but
            // lastClickedDragButton is cleared only at the end of the method, and the active count
            // does not change because the cell stays filled.
            if (ThereCanBeOnlyOne)
            {
                if (cellScript.selectedID != -1)
                {
                    //Changes the button back to Blue because it was free
                    int buttonIndex = FindCorrectButtonIndex(cellScript.selectedID);
                    Buttons[buttonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[buttonIndex].gameObject);

                    //Place the Word from the Red Button into the selectedAnswer
                    cellScript.selectedID = lastClickedDragButton.ID;
                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];

                    //Changes the colour of the Pressed Button to Gray and changes it to non clickable (automatically)
                    ChangeToGray(lastClickedDragButton.gameObject);
                }
                else
                {
                    // If the global check toggle is on when a new cell is filled, every filled
                    // cell's solo check is marked pressed and the toggle is switched off silently,
                    // so the new cell is not shown as checked.
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                    {
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }
                    //Place the Word from the Red Button into the selectedAnswer
                    cellScript.selectedID = lastClickedDragButton.ID;
                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];
                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

                    //Changes the colour of the Pressed Button to Gray and changes it to non clickable
                    ChangeToGray(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isEnabled = false;
                    lastClickedDragButton = null;

                    ShowSoloCheckButton(true, cellScript.soloCheckButton);
                }
            }
            else
            {
                //Place the Word from the Red Button into the selectedAnswer without changing the colour of the Button
                cellScript.selectedID = lastClickedDragButton.ID;
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];

                int buttonIndex = FindCorrectButtonIndex(cellScript.selectedID);
                ChangeToBlue(Buttons[buttonIndex]);
            }

            lastClickedDragButton = null;
        }
        else if (lastClickedSlot != null)   //2) We have already clicked on a Cell
        {
            // Tapping the selected cell again drops the selection and sets its text back from
            // brown to blue.
            if (lastClickedSlot == cellScript)
            {
                //3) We clicked on the same button we already Clicked on
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
            else
            {
                //4) We swap the text from the Already pressed Frame, restore the color of it and if i need to remove the word from the pressed button
                if (cellScript.selectedID != -1) // Replaces the text from Cell2 to Cell1
                {
                    // When the target cell already holds a word and each word can be used only
                    // once, that word's button is freed, because the word dragged in replaces it.
                    if (ThereCanBeOnlyOne)
                    {
                        //Changes the button back to Blue because it was free
                        int buttonIndex = FindCorrectButtonIndex(cellScript.selectedID);
                        Buttons[buttonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                        ChangeToBlue(Buttons[buttonIndex].gameObject);

                        // The target cell's word is released here. The show and hide calls below
                        // then each change NumberOfSlotsActive by one, so the net count matches
                        // the number of cells that still hold a word.
                        NumberOfSlotsActive--;

                        if (numberOfSlots == 0)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                        }
                        else if (NumberOfSlotsActive == NumberOfSlotsChecked)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                        }
                    }
                }

                //Place the text from the word in the Second Cell
                cellScript.selectedID = lastClickedSlot.selectedID;
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot.selectedID = -1;
                lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";

                ShowSoloCheckButton(false, lastClickedSlot.soloCheckButton);
                ShowSoloCheckButton(true, cellScript.soloCheckButton); 

                lastClickedSlot = null; //ReInstantiate the lastClickedSlot
            }
        }
        else //3) We didnt have anything clicked
        {
            // An empty cell tapped with nothing selected is ignored. Only a filled cell can become
            // the selection.
            if (cellScript.selectedID != -1)
            {
                lastClickedSlot = cellScript;
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
            }
        }
        lastClickedDragButton = null;
    }

    public void SetAllActiveCheckButtonsToPressed()
    {
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            if (dragAndDropCells[i].selectedID != -1)
            {
                dragAndDropCells[i].soloCheckButton.GetComponent<SoloCheckButton>().isSelected = true;
            }
        }
    }

    /// <summary>
    /// Keeps NumberOfSlotsActive equal to the number of cells whose solo check is shown. The
    /// GameMaster check button changes state only when the count goes from 0 to 1 or from 1 to 0.
    /// </summary>
    public void ShowSoloCheckButton(bool show, SoloCheckButton soloCheckButton)
    {
        if (show)
        {
            NumberOfSlotsActive += 1;
            soloCheckButton.ChangeToCheckBlue();
            if (NumberOfSlotsActive == 1)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }
        }
        else
        {
            NumberOfSlotsActive -= 1;
            soloCheckButton.ChangeToCheckGray();
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }
        }
    }

    /// <summary>
    /// Function called when We Click on Outside Elements, for example the "Lable" or some place near the button pockets that can reset things related to the drag Interactive Modules
    /// </summary>
    public void OutsidePointClicked()
    {
        // A cell selected and then let go outside any cell is emptied, and its word goes back to
        // the pool.
        if (lastClickedSlot != null)
        {
            //Makes it blue and raycast=True button is already used by incorrect cell
            if (lastClickedSlot.selectedID != -1)
            {
                if (ThereCanBeOnlyOne)
                {
                    int correctButtonIndex = FindCorrectButtonIndex(lastClickedSlot.selectedID);
                    Buttons[correctButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[correctButtonIndex]);
                }
                else
                {
                    // When words can be reused, only the usage counter goes down. The button turns
                    // blue again only when the counter was at numberOfSlots before this decrement,
                    // that is, when the button had been fully used.
                    buttonUsageCounter[lastClickedSlot.selectedID] += -1;
                    if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                    {
                        ChangeToBlue(Buttons[lastClickedSlot.selectedID].gameObject);
                    }
                }
            }

            //Prepare next correction
            lastClickedSlot.selectedID = -1;
            lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";

            ShowSoloCheckButton(false,lastClickedSlot.soloCheckButton);

            lastClickedSlot = null; //ReInstantiate the lastClickedSlot
            // If no cell is filled, the check button is turned off. If every filled cell has been
            // checked, the check toggle is turned on silently.
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
            else if (NumberOfSlotsActive == NumberOfSlotsChecked)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else if (lastClickedDragButton != null)
        {
            ChangeToBlue(lastClickedDragButton.gameObject);
            lastClickedDragButton.isToggled = false;
            lastClickedDragButton = null;
        }
    }

    /// <summary>
    /// Gives a word whose ID falls in the same column as CorrectID (ID % numberOfColumns). Example:
    /// with 2 columns, IDs 1, 3 and 5 all map to column 1. Free buttons are tried first, then words
    /// placed in cells of another column. Each word is returned at most once until it is removed
    /// from WronglyPlacedButCorrected. If none is found, "N/A words" is returned.
    /// </summary>
    public string ReturnFirstAvailableWordFromSameColumn(int CorrectID)
    {
        int column = CorrectID % numberOfColumns;
        for (int j = 0; j < Buttons.Count; j++)
        {
            if (Buttons[j].GetComponent<DragAndDropButton>().ID % numberOfColumns == column)
            {
                if (Buttons[j].GetComponent<DragAndDropButton>().isEnabled)
                {
                    if (WronglyPlacedButCorrected.IndexOf(Buttons[j].transform.GetChild(0).GetComponent<TMP_Text>().text) == -1)
                    {
                        WronglyPlacedButCorrected.Add(Buttons[j].transform.GetChild(0).GetComponent<TMP_Text>().text);
                        return Buttons[j].transform.GetChild(0).GetComponent<TMP_Text>().text;
                    }
                }
            }
        }
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            if (i % numberOfColumns != column)
            {
                if (dragAndDropCells[i].selectedID != -1)
                {
                    if (dragAndDropCells[i].selectedID % numberOfColumns == column)
                    {
                        if (WronglyPlacedButCorrected.IndexOf(words[dragAndDropCells[i].selectedID]) == -1)
                        {
                            WronglyPlacedButCorrected.Add(words[dragAndDropCells[i].selectedID]);
                            return words[dragAndDropCells[i].selectedID];
                        }
                    }
                }
            }
        }

        return "N/A words";
    }

    /// <summary>
    /// Check Solution Button Code
    /// </summary>
    /// <param name="checkToggled"></param>
    /// <param name="playSound"></param>
    public bool Check(bool checkToggled, bool playSound)
    {
        //Making sure that we wont ever have a slot frame that is still fixed red that we intereupted during clicking the Button (for checking))
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selectedID != -1)
            {
                lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
        }
        //Restore the colour of a Button in case a button wasnt fully pressed and the player selected check
        if (lastClickedDragButton != null)
        {
            lastClickedDragButton = null;
        }

        int incorrectCellCounter = 0;
        // When checkToggled is false, the per-cell check marks are cleared. The method returns
        // true only when the check is on, sound is requested, and no cell is wrong.
        if (checkToggled)
        {
            NumberOfSlotsChecked = NumberOfSlotsActive;
            for (int i = 0; i < dragAndDropCells.Count; i++)
            {
                // Empty cells are counted here too, so any unfilled cell makes the result wrong.
                // MassCheck runs only on filled cells.
                if (!dragAndDropCells[i].IsValueCorrect())
                {
                    incorrectCellCounter += 1;
                }
                if (dragAndDropCells[i].selectedID != -1)
                {
                    dragAndDropCells[i].MassCheck();
                }
            }

            if (playSound)
            {
                if (incorrectCellCounter == 0)
                {
                    PlaySound(true);
                    return true;
                }
                else
                {
                    PlaySound(false);
                    return false;
                    
                }
            }
        }
        else
        {
            NumberOfSlotsChecked = 0;
            for (int i = 0; i < dragAndDropCells.Count; i++)
            {
                if (dragAndDropCells[i].selectedID != -1)
                {
                    dragAndDropCells[i].UnCheck(dragAndDropCells[i].soloCheckButton);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Function for handling the Show All Answer button
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        //Making sure that we wont ever have a slot frame that is still fixed red that we intereupted during clicking the Button (for checking))
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selectedID != -1)
            {
                lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
        }
        //Restore the colour of a Button in case a button wasnt fully pressed and the player selected check
        if (lastClickedDragButton != null)
        {
            lastClickedDragButton = null;
        }

        if (showAllPressed)
        {
            // Every cell is given its answer and locked, and every solo check is set back to gray.
            // The button loop below grays all word buttons whether or not showAllPressed is true.
            for (int i = 0; i < dragAndDropCells.Count; i++) //Puts the right Answer into the Cell + INITILILAISES the score
            {
                dragAndDropCells[i].AllShowButtonPressed();
                dragAndDropCells[i].DissableSlot();
                dragAndDropCells[i].soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckGray();
                if (dragAndDropCells[i].soloCheckCorrectButton)
                {
                    dragAndDropCells[i].soloCheckCorrectButton.SetActive(false);
                }
            }
        }
        for (int i = 0; i < Buttons.Count; i++) //Sets them to gray to prevent any more input but remains grey even after the show all click!!!
        {
            ChangeToGray(Buttons[i]);
        }
    }

    /// <summary>
    /// Function handling the wrong choices based on the what user has chosen previously
    /// </summary>
    public void ReInstatePlayerSelections()
    {
       // Rebuilds the button colours from the cell contents: all buttons turn blue, then the first
       // button whose ID matches each filled cell turns gray.
       for (int i = 0; i < Buttons.Count; i++) //Resets the Buttons to the Blue Color
       {
           ChangeToBlue(Buttons[i]);
       }
       for (int i = 0; i < dragAndDropCells.Count; i++) //If the slots have selected values , then the button that has that value Inside becomes Gray again
       {
           if (dragAndDropCells[i].selectedID != -1)
           {
                for (int j = 0; j < Buttons.Count; j++)
                {
                    if(Buttons[j].GetComponent<DragAndDropButton>().ID == dragAndDropCells[i].selectedID)
                    {
                        ChangeToGray(Buttons[j]);
                        break;
                    }
                }
           }

       }
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            dragAndDropCells[i].RevertingASlot();
        }
        if (NumberOfSlotsActive > 0)
        {
            gameMaster.SwitchButtonState(UIButton.Check);
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else if (!playCorrectSound)
        {
            gameMaster.audioSource.clip = Wrong;
        }
        gameMaster.audioSource.Play();
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads()
    { }

    /// <summary>
    /// Helpers
    /// </summary>
    /// <param name="button"></param>
    public void ChangeToRed(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = SelectedButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
    }

    public void ChangeToBlue(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = BlueButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
        button.GetComponent<DragAndDropButton>().isEnabled = true;
        button.transform.GetComponent<Image>().raycastTarget = true;
    }

    public void ChangeToGray(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = DisabledButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.gray;
        button.GetComponent<DragAndDropButton>().isEnabled = false;
        button.transform.GetComponent<Image>().raycastTarget = false;
    }

    /// <summary>
    /// More Helpers
    /// </summary>
    public Modules ReturnModuleType()
    {
        return Modules.DragAndDropTable;
    }

    /// <summary>
    /// The match is made by the button's visible text, not by its ID.
    /// </summary>
    public int FindCorrectButtonIndex(int selectedID)
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            if(Buttons[i].transform.GetChild(0).GetComponent<TMP_Text>().text == words[selectedID])
            {
                return i;
            }
        }
        return 0; // N/A => Invalid
    }

    public void CheckIfWeNeedToRemoveTheWordFromTheWronglyPlacedButCorrectedList(string word)
    {
        int indexWord = WronglyPlacedButCorrected.IndexOf(word);
        if (indexWord != -1) // i.e if the word actually exists in the list
        {
            WronglyPlacedButCorrected.RemoveAt(indexWord);
        }
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
        //Intetionally left empty!!!
    }

    /// <summary>
    /// Called as cells are checked or unchecked one by one. The check toggle turns on when every
    /// active cell has been checked, and any uncheck turns it off silently.
    /// </summary>
    public void NumberOfSlotsCheckedChanged(bool isAddition)
    {
        if (isAddition)
        {
            NumberOfSlotsChecked += 1;
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else
        {
            NumberOfSlotsChecked -= 1;
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
        
    }

    /// <summary>
    /// When a dragged cell is dropped on itself, its text is put back, since the drag had cleared
    /// it. The drop is then handled as a two-tap move from the dragged cell to the cell under the
    /// pointer. A drop outside every cell empties the dragged cell.
    /// </summary>
    public void DraggedCellReleased(DragAndDropCell draggedCell)
    {
        if (cellUnderDraggingMouse)
        {
            if (draggedCell == cellUnderDraggingMouse)
            {
                draggedCell.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = words[lastClickedSlot.selectedID];
            }
            lastClickedSlot = draggedCell;
            DragSlotClicked(cellUnderDraggingMouse);
        }
        else
        {
            OutsidePointClicked();
        }
    }
    [HideInInspector]
    public string mytextArea = "";
    public int NumberOfSlotsActive;
    public int NumberOfSlotsChecked;

    [HideInInspector]
    public DragAndDropButton lastClickedDragButton;

    [HideInInspector]
    public DragAndDropCell lastClickedSlot;

    public SmallCheckButton smallCheckButton;
    public int gapValue;
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    IEnumerator PlayingAudioCoroutine;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    GameObject ScrollRectG;

    /// <summary>
    /// The ScrollRect is removed while a drag is in progress so the list does not scroll under the
    /// finger. Destroy only takes effect at the end of the frame, so the yield comes before the
    /// replacement component is added.
    /// </summary>
    public IEnumerator PlaceImmovableScrollRect()
    {
        if (ScrollRectG == null)
        {
            ScrollRectG = moduleLinks.ScrollAreaRect.transform.GetChild(0).gameObject;
        }
        Destroy(ScrollRectG.GetComponent<ScrollRect>());
        yield return null;
        ScrollRectG.AddComponent<PreventDraggingScrollRect>();
        PreventDraggingScrollRect scrollRect = ScrollRectG.GetComponent<PreventDraggingScrollRect>();
        scrollRect.content = content_Container.GetComponent<RectTransform>();
        scrollRect.horizontal = false;
        scrollRect.movementType = ScrollRect.MovementType.Clamped;
        scrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        scrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    /// <summary>
    /// Puts back a normal ScrollRect with the same settings after a drag. It relies on ScrollRectG
    /// having been set by PlaceImmovableScrollRect.
    /// </summary>
    public IEnumerator PlaceScrollRect()
    {
        Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());
        yield return null;
        ScrollRect scrollRect = ScrollRectG.AddComponent<ScrollRect>();
        scrollRect.content = content_Container.GetComponent<RectTransform>();
        scrollRect.horizontal = false;
        scrollRect.movementType = ScrollRect.MovementType.Clamped;
        scrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        scrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }
}
