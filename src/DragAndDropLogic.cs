using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Unity adds an AudioSource to any object that gets this component, but PlaySound plays its clips
/// through the game master's audio source instead.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropLogic : MonoBehaviour, IInteractiveModuleLogic
{
    /// <summary>
    /// Whatever is set in the inspector is replaced by the SettingsManager value when
    /// PassGameMaster runs.
    /// </summary>
    public bool isTapTap = true;

    /// <summary>
    /// DraggedSlotReleased reads this to tell a drop onto another slot (non-null) from a drop
    /// outside any slot (null), which empties the dragged slot.
    /// </summary>
    public DragAndDropSlot slotUnderDraggingMouse;

	// Links
	public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;

	public Sprite BackgroundSprite;

    /// <summary>
    /// Indexed by answer ID: a slot's selectedID picks its display text here, and the same index
    /// picks the matching entry in Buttons and buttonUsageCounter.
    /// </summary>
    public List<string> ListWithAllButtons = new List<string>(); // drag actions text - template spesifik

    public Color lightRed = new Color(1.0f, 0.44f, 0.44f, 1.0f);
    public Color lightBlue = new Color(0.78f, 0.9f, 1f, 1f);

    public List<GameObject> Buttons = new List<GameObject>();
    /// <summary>
    /// Counts how many slots currently hold each answer. It only changes when ThereCanBeOnlyOne is
    /// false; an answer goes gray once its count equals numberOfSlots and turns blue again when it
    /// drops back below.
    /// </summary>
    public List<int> buttonUsageCounter = new List<int>(); // dedicated per every button

    /// <summary>
    /// When true, an answer fills at most one slot: placing it grays and disables its button, and
    /// clearing or replacing the slot enables it again.
    /// </summary>
    public bool ThereCanBeOnlyOne = true;
    public Color SelectedBrown = new Color(0.725f, 0.27f, 0, 1);

    /// <summary>
    /// NumberOfSlotsActive goes up by one for each slot that gets filled (through
    /// ShowSoloCheckButton(true)) and down when one is emptied. NumberOfSlotsChecked counts filled
    /// slots whose solo check is on, and when the two match, the main check button is toggled
    /// silently.
    /// </summary>
    public int NumberOfSlotsActive;
    public int NumberOfSlotsChecked;

    /// <summary>
    /// At most one of these two selections survives a click. DragButtonClicked empties and clears
    /// lastClickedSlot, and DragSlotClicked always ends with lastClickedDragButton null.
    /// </summary>
    public DragAndDropButton lastClickedDragButton;
    public DragAndDropSlot lastClickedSlot;

    public Sprite BlueButton;
    public Sprite SelectedButton;
    public Sprite DisabledButton;

    public Color ValrirexBlue;

    /// <summary>
    /// Compared with buttonUsageCounter to decide when an answer is used up. While it stays -1, a
    /// counter of 0 or more never equals it, so no button grays out through usage.
    /// </summary>
    public int numberOfSlots = -1;

    public List<DragAndDropComponent> dragAndDropComponents = new List<DragAndDropComponent>();
    /// <summary>
    /// Applies only to components whose second slot exists. It rejects putting the answer already
    /// held by the sibling slot into a slot, and shakes the sibling's text instead.
    /// </summary>
    public bool DontAllowSameValuesInBothSlots = false;

    public int gapValue;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    /// <summary>
    /// Makes ShowAll take the branch that grays only the answers some slot expects, even when there
    /// are no more buttons than slots.
    /// </summary>
    public bool IHaveAButtonINeverUse = false;

    public GameObject ScrollRectG;
    /// <summary>
    /// Replaces the ScrollRect on the scroll area's first child with a PreventDraggingScrollRect.
    /// The target object is looked up once and cached in ScrollRectG, which PlaceScrollRect then
    /// depends on. Destroy only takes effect at the end of the frame, so the coroutine waits one
    /// frame before adding the new component.
    /// </summary>
    public IEnumerator PlaceImmovableScrollRect()
    {
        if (ScrollRectG == null)
            ScrollRectG = moduleLinks.ScrollAreaRect.transform.GetChild(0).gameObject;

        UnityEngine.Object.Destroy(ScrollRectG.GetComponent<ScrollRect>());
        yield return null;

        ScrollRectG.AddComponent<PreventDraggingScrollRect>();
        PreventDraggingScrollRect scrollRect = ScrollRectG.GetComponent<PreventDraggingScrollRect>();

        // Vertical-only, clamped scrolling over content_Container, with the user's scroll speed
        // and the third child of GameCanvasScrollBar as its scrollbar. PlaceScrollRect repeats the
        // same settings.
        scrollRect.content = content_Container.GetComponent<RectTransform>();
        scrollRect.horizontal = false;
        scrollRect.movementType = ScrollRect.MovementType.Clamped;
        scrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        scrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;

    }
    /// <summary>
    /// Reverses PlaceImmovableScrollRect and waits one frame for the same reason. It uses
    /// ScrollRectG without looking it up, so it needs that field to be set already.
    /// </summary>
    public IEnumerator PlaceScrollRect()
    {
        UnityEngine.Object.Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());
        yield return null;
        ScrollRect scrollRect = ScrollRectG.AddComponent<ScrollRect>();

        scrollRect.content = content_Container.GetComponent<RectTransform>();
        scrollRect.horizontal = false;
        scrollRect.movementType = ScrollRect.MovementType.Clamped;
        scrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        scrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    /// <summary>
    /// Passes gamemaster and links. Runs at the start of each module
    /// </summary>
    /// <param name="theGameMaster"></param>
    public void PassGameMaster(GameMaster theGameMaster)
    {
        // Most other methods go through gameMaster, so this has to run before any of them.
        gameMaster = theGameMaster;
        moduleLinks = GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        isTapTap = gameMaster.GetComponent<SettingsManager>().isTapTap;
    }


    /// <summary>
    /// clears all slots. runs both at the start of each inspection and when going through different inspections
    /// </summary>
    public void DeleteOldEntries()
    {
        // DestroyImmediate removes the entries at once, not at frame end, so new entries built in
        // the same frame do not sit beside the old ones. The list is cleared afterwards so it
        // keeps no destroyed references.
        for (int e = 0; e < dragAndDropComponents.Count; e++)
        {
            DestroyImmediate(dragAndDropComponents[e].gameObject);
        }
        dragAndDropComponents.Clear();
    }


    /// <summary>
    /// Tap-to-select handling for answer buttons. With nothing held, an enabled button is selected
    /// and turns red. Tapping the held button again deselects it. Tapping another enabled button
    /// moves the selection to it. Disabled buttons are ignored, except that the held button can
    /// always be deselected.
    /// </summary>
    public void DragButtonClicked(DragAndDropButton buttonScript)
    {
        if (lastClickedDragButton != null)
        {
            if (lastClickedDragButton != buttonScript) // picked another item after the first item
            {
                // Returning here also skips the slot-clearing step below, so a picked slot stays
                // picked.
                if (!buttonScript.isEnabled)
                    return;

                ChangeToBlue(lastClickedDragButton.gameObject);
                lastClickedDragButton.isToggled = false;
                lastClickedDragButton = buttonScript;
                ChangeToRed(buttonScript.gameObject);
                lastClickedDragButton.isToggled = true;
            }
            else // picked the same item agaain
            {
                ChangeToBlue(buttonScript.gameObject);
                lastClickedDragButton.isToggled = false;
                lastClickedDragButton = null;
            }
        }
        else // picked an item for the first time
        {
            if (!buttonScript.isEnabled)
                return;

            lastClickedDragButton = buttonScript;
            ChangeToRed(buttonScript.gameObject);
            lastClickedDragButton.isToggled = true;
        }


        // A slot picked for moving is emptied when an answer button is tapped, and its answer goes
        // back to the pool.
        if (lastClickedSlot != null) // there was an earlier selected slot, and its selection has been undoes with a button click
        {

            if (ThereCanBeOnlyOne)
            {
                // In single-use mode the answer is re-enabled and shown blue.
                Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                ChangeToBlue(Buttons[lastClickedSlot.selectedID]);
            }
            else
            {
                // Its use is given back; an answer that was used up (gray) is available again.
                buttonUsageCounter[lastClickedSlot.selectedID]--;
                // Example: numberOfSlots 2 and a counter of 2 (gray) drops to 1; 1 + 1 == 2, so
                // the button turns blue again. From a counter of 1 the sum is 1, and the color is
                // left unchanged.
                if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                    ChangeToBlue(Buttons[lastClickedSlot.selectedID]);
            }
            // Emptying the slot's text, resetting its ID to -1 and calling
            // ShowSoloCheckButton(false) together take it out of the active count and gray its
            // solo check.
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            lastClickedSlot.selectedID = -1;
            ShowSoloCheckButton(false, lastClickedSlot.gameObject);

            lastClickedSlot = null;
        }
    }
    /// <summary>
    /// Has three cases. With an answer button held, that answer goes into this slot. With a filled
    /// slot picked, its answer moves into this slot. With nothing picked, a filled slot becomes
    /// picked and its text turns red, while an empty slot is ignored.
    /// </summary>
    public void DragSlotClicked(DragAndDropSlot slotScript)
    {

        if (lastClickedDragButton != null) // WHEN A DRAG BUTTON HAS BEEN CLICKED
        {
            if (ThereCanBeOnlyOne) // only one drag action
            {
                if (slotScript.selectedID != -1) // already choice has been made on this button, so reverting back to blue
                {
                    // The new answer is not checked yet: a checked slot is unchecked first, and the
                    // main check with it.
                    SoloCheckButton soloCheck = slotScript.dragAndDropComponent.soloCheckButtons[Array.IndexOf(slotScript.dragAndDropComponent.slots, slotScript.gameObject)];
                    if (soloCheck.isSelected) slotScript.dragAndDropComponent.MonoCheckPressed(soloCheck);
                    // Replacing an answer in single-use mode: the old answer's button is enabled
                    // again. The slot was already counted as active, so ShowSoloCheckButton is not
                    // called here.
                    Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[slotScript.selectedID].gameObject);
                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    ChangeToGray(lastClickedDragButton.gameObject);
                }
                else // if no choice has been made before
                {
                    // Filling an empty slot while the main check is on: every filled slot's solo
                    // check is marked selected first, then the main check is turned off silently,
                    // so slots checked so far stay marked as checked.
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                    {
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }

                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                    ChangeToGray(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isEnabled = false;
                    lastClickedDragButton = null;
	                ShowSoloCheckButton(true, slotScript.gameObject);
                }
            }
            else // multiple drag actions
            {
                // inSlot1 records whether the tapped slot is the component's first slot, so the
                // duplicate test and the shake use the other one.
                bool sameValueInOtherSlot = false;
                bool inSlot1 = true;
                if (DontAllowSameValuesInBothSlots && slotScript.dragAndDropComponent.slots[1] != null)
                {
                    inSlot1 = (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>() == slotScript);
                    if (inSlot1)
                    {
                        if (slotScript.dragAndDropComponent.slots[1].GetComponent<DragAndDropSlot>().selectedID == lastClickedDragButton.ID)
                            sameValueInOtherSlot = true;
                    }
                    else
                    {
                        if (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>().selectedID == lastClickedDragButton.ID)
                            sameValueInOtherSlot = true;
                    }
                }

                // On a duplicate, the held answer is deselected and nothing is placed. The
                // sibling's text bounces to a local Y of 1.8 over 0.15 s, ping-ponging three
                // times.
                if (sameValueInOtherSlot)
                {
                    // shaking voor slegte keuse
                    ChangeToBlue(Buttons[lastClickedDragButton.ID]);
                    GameObject otherSlotText;
                    if (inSlot1)
                    {
                        otherSlotText = slotScript.dragAndDropComponent.slots[1].transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        otherSlotText = slotScript.dragAndDropComponent.slots[0].transform.GetChild(0).gameObject;
                    }
                    LeanTween.moveLocalY(otherSlotText, 1.8f, 0.15f).setLoopPingPong(3);

                    lastClickedDragButton = null;
                    lastClickedSlot = null;
                }
                else
                {
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                    {
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }

                    // When replacing an answer, this decrement cancels the increment made by
                    // ShowSoloCheckButton(true) below, so the active count stays the same.
                    if (slotScript.selectedID != -1) // already choice has been made on this button, so reverting back to blue
                    {
                        NumberOfSlotsActive--; // this is called also above when singular drag actions are done
                        int choiceMade = slotScript.selectedID;
                        SoloCheckButton soloCheck = slotScript.dragAndDropComponent.soloCheckButtons[Array.IndexOf(slotScript.dragAndDropComponent.slots, slotScript.gameObject)];
                        if (soloCheck.isSelected) slotScript.dragAndDropComponent.MonoCheckPressed(soloCheck); // as above: the new answer is not checked yet

                        // The old answer's count drops, and if it had been used up (count + 1
                        // equals numberOfSlots) its button turns blue.
                        buttonUsageCounter[choiceMade]--;
                        if (buttonUsageCounter[choiceMade] + 1 == numberOfSlots)
                        {
                            ChangeToBlue(Buttons[choiceMade].gameObject);
                        }
                    }

                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

                    // Example with numberOfSlots 3: the third placement of an answer brings its
                    // count to 3, so it turns gray. After the first or second placement it goes
                    // back from red to blue and can still be placed.
                    int buttonID = Buttons.IndexOf(lastClickedDragButton.gameObject);
                    buttonUsageCounter[buttonID]++;
                    if (buttonUsageCounter[buttonID] == numberOfSlots)
                    {
                        ChangeToGray(lastClickedDragButton.gameObject);
                    }
                    else
                    {
                        ChangeToBlue(lastClickedDragButton.gameObject);
                    }
	                ShowSoloCheckButton(true, slotScript.gameObject);
                }
            }

            // Every path that places an answer, or refuses one, ends with no button held.
            lastClickedDragButton = null;
        }
        else if (lastClickedSlot != null) // WHEN NO DRAG BUTTON HAS BEEN CLICKED BUT A NEW DRAG SLOT IS CLICKED FOR A SWAP
        {
            // Tapping the picked slot again only restores its text color and deselects it.
            if (lastClickedSlot == slotScript)
            {
                slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
            else // another slot has been selected
            {
                // Moving an answer between slots uses the same sibling-duplicate test as placing
                // one, comparing against the moved answer's ID.
                bool sameValueInOtherSlot = false;
                bool inSlot1 = true;
                if (DontAllowSameValuesInBothSlots && slotScript.dragAndDropComponent.slots[1] != null)
                {
                    inSlot1 = (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>() == slotScript);
                    if (inSlot1)
                    {
                        if (slotScript.dragAndDropComponent.slots[1].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID)
                            sameValueInOtherSlot = true;
                    }
                    else
                    {
                        if (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID)
                            sameValueInOtherSlot = true;
                    }
                }

                if (sameValueInOtherSlot)
                {
                    // The picked slot's red text goes back to normal color, and both selections
                    // are dropped.
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

                    // shaking voor slegte keuse
                    GameObject otherSlotText;
                    if (inSlot1)
                    {
                        otherSlotText = slotScript.dragAndDropComponent.slots[1].transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        otherSlotText = slotScript.dragAndDropComponent.slots[0].transform.GetChild(0).gameObject;
                    }
                    LeanTween.moveLocalY(otherSlotText, 1.8f, 0.15f).setLoopPingPong(3);

                    lastClickedDragButton = null;
                    lastClickedSlot = null;
                }
                else
                {
                    // The target slot already holds an answer, which is dropped. The extra
                    // NumberOfSlotsActive decrement is needed because the false/true
                    // ShowSoloCheckButton pair below cancels out, and two filled slots become one.
                    if (slotScript.selectedID != -1) // already choice has been made on this button, so reverting back to blue
                    {
                        buttonUsageCounter[slotScript.selectedID]--;
                        if (buttonUsageCounter[slotScript.selectedID] == numberOfSlots - 1)
                        {
                            ChangeToBlue(Buttons[slotScript.selectedID]);
                        }


                        NumberOfSlotsActive--;

                        if (numberOfSlots == 0)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                        }
                        else if (NumberOfSlotsActive == NumberOfSlotsChecked)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                        }

                        if (ThereCanBeOnlyOne) // correction on above 
                        {
                            Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                            ChangeToBlue(Buttons[slotScript.selectedID]);
                        }


                    }

                    // The target takes the moved answer and its text. The source slot is then
                    // emptied, and its solo check grayed while the target's turns blue.
                    slotScript.selectedID = lastClickedSlot.selectedID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;


                    lastClickedSlot.selectedID = -1;
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";

                    ShowSoloCheckButton(false, lastClickedSlot.gameObject);
                    ShowSoloCheckButton(true, slotScript.gameObject);

                    lastClickedSlot = null;
                }
            }
        }
        else // WHEN NONE TIL NOW SELECTED
        {
            // Only a filled slot can be picked; tapping an empty one with nothing held does
            // nothing.
            if (slotScript.selectedID != -1)
            {
                lastClickedSlot = slotScript;
                slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            }
        }
        lastClickedDragButton = null;
    }

    /// <summary>
    /// For every filled slot in every component, marks the solo check with the same index as
    /// selected. The slots and soloCheckButtons arrays are read in parallel. Empty or missing slots
    /// are left as they are, and NumberOfSlotsChecked is not changed.
    /// </summary>
    public void SetAllActiveCheckButtonsToPressed()
    {
        for (int a = 0; a < dragAndDropComponents.Count; a++)
        {
            for (int aa = 0; aa < dragAndDropComponents[a].slots.Length; aa++)
            {
                if (dragAndDropComponents[a].slots[aa] != null)
                {
                    if (dragAndDropComponents[a].slots[aa].GetComponent<DragAndDropSlot>().selectedID != -1)
                    {
                        dragAndDropComponents[a].soloCheckButtons[aa].GetComponent<SoloCheckButton>().isSelected = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The slot's index comes from its name: "Slot2" gives 1 and any other name gives 0. Its
    /// component is found on the slot's grandparent. Showing adds one to NumberOfSlotsActive and
    /// switches the check button state when the first slot becomes active. Hiding subtracts one and
    /// switches the state when the count reaches 0, so calls to both sides have to stay paired.
    /// </summary>
    public void ShowSoloCheckButton(bool show, GameObject slot)
    {
        int slotIndex = 0;
        if (slot.name == "Slot2") slotIndex = 1;

        SoloCheckButton soloCheckButton = slot.transform.parent.transform.parent.GetComponent<DragAndDropComponent>().soloCheckButtons[slotIndex];

        if (show)
        {
            NumberOfSlotsActive++;
            soloCheckButton.ChangeToCheckBlue();
            if (NumberOfSlotsActive == 1 && !gameMaster.checkButton.GetComponent<MyUIToggle>().isActive)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }

        }
        else
        {
            NumberOfSlotsActive--;
            soloCheckButton.ChangeToCheckGray();
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }
        }
    }
    /// <summary>
    /// Example: with 3 active slots and 2 checked, checking the third makes 3 == 3, and the main
    /// check is toggled silently. Unchecking any solo check always untoggles the main check.
    /// </summary>
    public void SoloCheckButtonPressed(bool isCheckOn)
    {

        if (isCheckOn)
        {
            NumberOfSlotsChecked++;
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else
        {
            NumberOfSlotsChecked--;
            // and below is if the toggle had been turned on to tell the player that he or she had been done checking
            // but then the solo button undid the check: this will unoff it again
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }


    }


    /// <summary>
    /// Handles a tap outside the interactive parts. A picked slot is emptied, not just deselected:
    /// its answer returns to the pool, and the check button is turned off when no slot is active,
    /// or toggled silently when all active slots are checked. Otherwise, a held answer button is
    /// simply deselected.
    /// </summary>
    public void OutsidePointClicked()
    {
        if (lastClickedSlot != null)
        {

            if (lastClickedSlot.selectedID != -1) // there was an earlier selected slot, and its selection has been undoes with a button click
            {
                if (ThereCanBeOnlyOne)
                {
                    Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[lastClickedSlot.selectedID]);
                }
                else
                {
                    buttonUsageCounter[lastClickedSlot.selectedID]--;
                    if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                    {
                        ChangeToBlue(Buttons[lastClickedSlot.selectedID].gameObject);
                    }
                }
            }

            // undoes selection of a slot that had selections made before 
            lastClickedSlot.selectedID = -1;
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            ShowSoloCheckButton(false, lastClickedSlot.gameObject);

            lastClickedSlot = null;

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
    /// First drops a picked slot's highlight. Turning the check on marks every active slot as
    /// checked, counts filled slots that IsSlotCorrect rejects, and shows each slot's result
    /// through MassCheck. It returns true only when playSound is set and no slot is wrong; without
    /// playSound it always returns false. Turning the check off resets the count and unchecks every
    /// filled slot.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {

        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selectedID != -1)
            {
                lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
        }

        int incorrectSlotCounter = 0;

        if (checkToggled)
        {

            NumberOfSlotsChecked = NumberOfSlotsActive;

            for (int a = 0; a < dragAndDropComponents.Count; a++)
            {
                for (int aa = 0; aa < dragAndDropComponents[a].slots.Length; aa++)
                {
                    if (dragAndDropComponents[a].slots[aa] != null)
                    {
                        if (dragAndDropComponents[a].slots[aa].GetComponent<DragAndDropSlot>().selectedID != -1)
                        {

                            if (!dragAndDropComponents[a].slots[aa].GetComponent<DragAndDropSlot>().IsSlotCorrect())
                            {
                                incorrectSlotCounter++;
                            }

                            if (dragAndDropComponents[a].slots[aa].GetComponent<DragAndDropSlot>().selectedID != -1) // only show checkmark if SOMETHING has been selected
                            {
                                dragAndDropComponents[a].MassCheck(aa);
                            }
                        }
                    }
                }
            }

            if (playSound)
            {
                if (incorrectSlotCounter == 0)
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
            return false;
        }
        else // toggle off
        {
            NumberOfSlotsChecked = 0;
            for (int a = 0; a < dragAndDropComponents.Count; a++)
            {
                for (int aa = 0; aa < dragAndDropComponents[a].slots.Length; aa++)
                {
                    if (dragAndDropComponents[a].slots[aa] != null)
                    {
                        if (dragAndDropComponents[a].slots[aa].GetComponent<DragAndDropSlot>().selectedID != -1)
                        {
                            dragAndDropComponents[a].UnCheck(dragAndDropComponents[a].soloCheckButtons[aa]);
                        }
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Drops any selection. When pressed, each existing slot shows its answer through
    /// AllShowButtonPressed, its component's slots are disabled, its solo check is grayed, and any
    /// correct mark is hidden. The answer buttons are then locked.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selectedID != -1)
            {
                lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
        }
        if (lastClickedDragButton != null)
        {
            lastClickedDragButton = null;
        }

        if (showAllPressed)
        {
            for (int a = 0; a < dragAndDropComponents.Count; a++)
            {
                for (int aa = 0; aa < dragAndDropComponents[a].slots.Length; aa++)
                {
                    if (dragAndDropComponents[a].slots[aa] != null)
                    {
                        dragAndDropComponents[a].AllShowButtonPressed(aa);
                        dragAndDropComponents[a].DissableAllSlots();

                        dragAndDropComponents[a].soloCheckButtons[aa].GetComponent<SoloCheckButton>().ChangeToCheckGray();
                        // Unity's GameObject-to-bool conversion is false for both null and
                        // destroyed objects, so a missing correct mark is skipped.
                        if (dragAndDropComponents[a].soloCheckCorrectButtons[aa])
                        {
                            dragAndDropComponents[a].soloCheckCorrectButtons[aa].SetActive(false);
                        }
                    }
                }
            }
        }

        // Traced per button b: the inner loop grays b and stops at the first component whose first
        // or second slot expects b. Each component passed before that turns off b's raycast. So
        // every button stops taking taps, but only expected answers turn gray. This loop reads
        // slots[0] of every component without a null test.
        if (Buttons.Count > numberOfSlots || IHaveAButtonINeverUse)
        {
            for (int b = 0; b < Buttons.Count; b++)
            {
                for (int a = 0; a < dragAndDropComponents.Count; a++)
                {
                    if (dragAndDropComponents[a].slots[0].GetComponent<DragAndDropSlot>().correctID == b)
                    {
                        ChangeToGray(Buttons[b]);
                        break;
                    }
                    if (dragAndDropComponents[a].slots[1] != null)
                    {
                        if (dragAndDropComponents[a].slots[1].GetComponent<DragAndDropSlot>().correctID == b)
                        {
                            ChangeToGray(Buttons[b]);
                            break;
                        }
                    }
                    Buttons[b].transform.GetComponent<Image>().raycastTarget = false;
                }
            }
        }
        else
        {
            // With no more buttons than slots and the flag unset, every answer button is grayed
            // and disabled.
            for (int b = 0; b < Buttons.Count; b++)
            {
                ChangeToGray(Buttons[b]);
            }
        }
    }

    /// <summary>
    /// Undoes ShowAll. ChangeToBlue enables every button and makes it tappable again, then each
    /// existing slot is restored by its component. The check button state is switched only if some
    /// slot is still active.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int e = 0; e < Buttons.Count; e++)
        {
            ChangeToBlue(Buttons[e]);
        }

        for (int a = 0; a < dragAndDropComponents.Count; a++)
        {
            for (int aa = 0; aa < dragAndDropComponents[a].slots.Length; aa++)
            {
                if (dragAndDropComponents[a].slots[aa] != null)
                {
                    dragAndDropComponents[a].RevertingASlot(aa);
                }
            }
        }

        if (NumberOfSlotsActive > 0)
        {
            gameMaster.SwitchButtonState(UIButton.Check);
        }
    }

    /// <summary>
    /// Always false for this module.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        return false;
    }


    /// <summary>
    /// Assigns the chosen clip to the game master's audio source and calls Play, which restarts
    /// that source with the new clip.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else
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
    {

    }


    /// <summary>
    /// Selected look only: sprite and text color change, while isEnabled and raycast targeting are
    /// left as they are. The label is taken to be the button's first child.
    /// </summary>
    public void ChangeToRed(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = SelectedButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
    }

    /// <summary>
    /// Besides the blue look, sets isEnabled and raycastTarget so the button can be tapped. Callers
    /// rely on this to put answers back into use.
    /// </summary>
    public void ChangeToBlue(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = BlueButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
        button.GetComponent<DragAndDropButton>().isEnabled = true;
        button.transform.GetComponent<Image>().raycastTarget = true;
    }

    /// <summary>
    /// Sets isEnabled false and turns off raycastTarget, so taps no longer reach the button.
    /// </summary>
    public void ChangeToGray(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = DisabledButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.gray;
        button.GetComponent<DragAndDropButton>().isEnabled = false;
        button.transform.GetComponent<Image>().raycastTarget = false;
    }


    public Modules ReturnModuleType()
    {

        return Modules.DragAndDrop;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
    }

    /// <summary>
    /// Called when a dragged slot is let go. Dropped on a slot: if that slot is the picked one, its
    /// text is restored first (finalForm when not empty, otherwise the list text for selected_ID),
    /// then the drop is handled as a tap by that slot's component. Dropped elsewhere: the dragged
    /// slot is emptied and its answer returned.
    /// </summary>
    public void DraggedSlotReleased(DragAndDropSlot draggedSlot)
    {
        if (slotUnderDraggingMouse)
        {
            // need to revert back to selected state as it is
            if (lastClickedSlot == slotUnderDraggingMouse)
            {
                if (lastClickedSlot.finalForm != String.Empty)
                {
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = lastClickedSlot.GetComponent<DragAndDropSlot>().finalForm;
                }
                else
                {
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[lastClickedSlot.selected_ID];
                }

            }
            slotUnderDraggingMouse.dragAndDropComponent.SlotClicked(slotUnderDraggingMouse);

        }
        else
        {
            if (!ThereCanBeOnlyOne)
            {
                // Only multi-use mode tracks counts. The button turns blue whatever the count was.
                buttonUsageCounter[draggedSlot.selected_ID]--;
            }
            ChangeToBlue(Buttons[draggedSlot.selected_ID]);
            draggedSlot.selectedID = -1;
            NumberOfSlotsActive--;
            // Turns the main check button off once the last active slot is emptied.
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
            // Unlike ShowSoloCheckButton's exact-name test, any slot name containing "1" maps to
            // the first solo check, and every other name maps to the second.
            if (draggedSlot.name.Contains("1"))
            {
                draggedSlot.dragAndDropComponent.soloCheckButtons[0].GetComponent<SoloCheckButton>().ChangeToCheckGray();
            }
            else
            {
                draggedSlot.dragAndDropComponent.soloCheckButtons[1].GetComponent<SoloCheckButton>().ChangeToCheckGray();
            }
            lastClickedSlot = null;
        }
    }
}
