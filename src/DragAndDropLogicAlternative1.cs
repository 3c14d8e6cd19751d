using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a pair-slot exercise: each answer block has two slots that always take the same option
/// ID, showing the A text in the first slot and the B text in the second. A selected ID of -1 marks
/// an empty slot.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropLogicAlternative1 : MonoBehaviour, IInteractiveModuleLogic
{
	public DragAndDropSlot slotUnderDraggingMouse;
	public bool isTapTap = true;
	public GameMaster gameMaster;
	public GameObject content_Container;
	public GameObject entries_Container;
	public GameObject imageHolder;
	public Sprite BackgroundSprite;

	public List<string> ListWithAllButtonsA = new List<string>();
	public List<string> ListWithAllButtonsB = new List<string>();

	public Color lightRed = new Color(1, 0.44f, 0.44f, 1);
	public Color lightBlue = new Color(0.78f, 0.9f, 1, 1);

	/// <summary>
	/// Counts filled answer blocks; the shared check button turns on at the first one and changes
	/// state when this count and NumberOfSlotsChecked match.
	/// </summary>
	public int NumberOfSlotsActive;
	public int NumberOfSlotsChecked;

	public DragAndDropButton lastClickedDragButton;
	public DragAndDropSlot lastClickedSlot;

	public List<GameObject> Buttons = new List<GameObject>();
	public Sprite BlueButton;
	public Sprite SelectedButton;
	public Sprite DisabledButton;
	public Color ValrirexBlue;

	/// <summary>
	/// Indexed by option ID; only kept up to date when ThereCanBeOnlyOne is false, where one option
	/// may fill several blocks.
	/// </summary>
	public List<int> buttonUsageCounter = new List<int>();
	/// <summary>
	/// When true, an option placed in a block is grayed and disabled until it is freed again.
	/// </summary>
	public bool ThereCanBeOnlyOne = true;
	public bool DontAllowSameValuesInBothSlots;
	public Color SelectedBrown = new Color(0.725f, 0.27f, 0.0f, 1);

	public int gapValue;
	/// <summary>
	/// Used as the per-option limit against buttonUsageCounter, and by ShowAll to tell whether
	/// there are more options than answers.
	/// </summary>
	public int numberOfSlots = -1;

	public List<DragAndDropComponentAlternative1> dragAndDropComponentAlternative1s = new List<DragAndDropComponentAlternative1>();
	public ShowMoreGrammarReferenceVideoLinks moduleLinks;

	public AudioSource audioSource;
	public AudioClip Correct;
	public AudioClip Wrong;

	public bool IHaveAButtonINeverUse;
	private GameObject ScrollRectG;


	/// <summary>
	/// Swaps the scroll component for a PreventDraggingScrollRect that uses the same settings. The
	/// removed component is only gone after the frame yield, so the replacement is added after it.
	/// </summary>
	public IEnumerator PlaceImmovableScrollRect()
	{
		if (ScrollRectG == null)
		{
			// Cached on first use; PlaceScrollRect relies on this having run first, or ScrollRectG
			// is still null there.
			ScrollRectG = moduleLinks.ScrollAreaRect.transform.GetChild(0).gameObject;
		}
		Destroy(ScrollRectG.GetComponent<ScrollRect>()); //destroy the scroll component
		yield return null;
		ScrollRectG.AddComponent<PreventDraggingScrollRect>(); //add it back
		PreventDraggingScrollRect myScrollRect = ScrollRectG.GetComponent<PreventDraggingScrollRect>();
		//set it back up
		myScrollRect.content = content_Container.GetComponent<RectTransform>();
		myScrollRect.horizontal = false;
		myScrollRect.movementType = ScrollRect.MovementType.Clamped;
		// The scrollbar is child index 2 of the game canvas scroll bar object; changing that
		// hierarchy breaks both scroll setups.
		myScrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
		myScrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
		myScrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
	}


	public IEnumerator PlaceScrollRect()
	{
		Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());
		yield return null;
		ScrollRect myScrollRect = ScrollRectG.AddComponent<ScrollRect>();

		//setting up the scroll  component
		myScrollRect.content = content_Container.GetComponent<RectTransform>();
		myScrollRect.horizontal = false;
		myScrollRect.movementType = ScrollRect.MovementType.Clamped;
		myScrollRect.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
		myScrollRect.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
		myScrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
	}

	/// <summary>
	/// Must run before any click handling, because gameMaster is used throughout and isTapTap is
	/// read from its settings here.
	/// </summary>
	public void PassGameMaster(GameMaster theGameMaster)
	{
		gameMaster = theGameMaster;
		isTapTap = gameMaster.GetComponent<SettingsManager>().isTapTap;
	}

	public void DeleteOldEntries()
	{
		for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
		{
			// DestroyImmediate removes the blocks right away, so new entries built in the same
			// frame don't sit next to the old ones.
			Object.DestroyImmediate(dragAndDropComponentAlternative1s[i].gameObject);
		}
		dragAndDropComponentAlternative1s.Clear();
	}

	#region Button Logics
	/// <summary>
	/// Toggles option selection: a second click on the same option clears it, and a disabled option
	/// is never selected. A selected slot is emptied on any option click.
	/// </summary>
	public void DragButtonClicked(DragAndDropButton buttonScript)
	{
		if (lastClickedDragButton != null)
		{
			if (lastClickedDragButton != buttonScript)
			{
				if (buttonScript.isEnabled == true)
				{
					ChangeToBlue(lastClickedDragButton.gameObject);         //the last clicked button gets back to normal
					lastClickedDragButton.isToggled = false;                //turn it back off
					lastClickedDragButton = buttonScript;       //note the new lastClickedDragButton
					ChangeToRed(buttonScript.gameObject);                    //turn it red
					lastClickedDragButton.isToggled = true;

				}
			}
			else //turning off the last clicked
			{
				ChangeToBlue(buttonScript.gameObject);
				lastClickedDragButton.isToggled = false;
				lastClickedDragButton = null;
			}
		}
		else
		{
			if (buttonScript.isEnabled == true)
			{
				lastClickedDragButton = buttonScript;
				ChangeToRed(buttonScript.gameObject);
				lastClickedDragButton.isToggled = true;
			}
		}

		// we clicked a button while having a slot selected
		//we need to undo the slot's selection.

		if (lastClickedSlot != null)
		{
			if (ThereCanBeOnlyOne == true)
			{
				// Frees the option that the selected slot held before both texts and IDs are
				// cleared below.
				Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
				ChangeToBlue(this.Buttons[lastClickedSlot.selectedID]);
			}


			lastClickedSlot.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
			lastClickedSlot.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
			lastClickedSlot.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = -1;
			lastClickedSlot.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = -1;
			ShowSoloCheckButton(false, lastClickedSlot);
			lastClickedSlot = null;


		}
	}

	/// <summary>
	/// Handles three states: an option is selected (place it), a slot is selected (move its content
	/// here), or neither (select this slot if it is filled).
	/// </summary>
	public void DragSlotClicked(DragAndDropSlot slotScript)
	{


		// ----------------  CASE 1 : ITS A BUTTON -----------------------------
		// the clicked slot has a button selected.


		//if we have a button already pressed . we should verify that if the "remaining options after click" button  is on and the clicked slot is filled.
		// if these 2 things happen . swap the buttons and save the button gameobject that will remain as it is.

		// there are two selection options. one of them is the "remaining options" but its only the one cick can be accepted by the slots.only if the clicked slot is empty 
		// if the dragging option is selected then the user will be able to swap options by pressing on the options he has already put.

		if (lastClickedDragButton != null)
		{

			// With ThereCanBeOnlyOne false, an option click followed by a slot click places
			// nothing; the selection is simply dropped below.
			if (ThereCanBeOnlyOne == true)// when this happens the next case is when we want to change the already filled slot with the clicked options
			{
				//we have a button clicked already
				if (slotScript.selected_ID != -1)
				{
					//if the clicked slot has already some text then it should be switched   
					Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
					ChangeToBlue(this.Buttons[slotScript.selectedID].gameObject);
					slotScript.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = lastClickedDragButton.ID;//we put the words on the selected slot
					slotScript.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = lastClickedDragButton.ID;
					// The texts are read through slotScript.selectedID after it was set on slot[0]
					// or slot[1]. This works only if slotScript is one of those two slots.
					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsA[slotScript.selectedID];
					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsB[slotScript.selectedID];

					ChangeToGray(lastClickedDragButton.gameObject);//we turn button gray

				}

				else // if we click on a slot thats not filled with the clicked option while the options are selected.. we place them
				{

				  //We add an exception for the checked button while mass swaping.
					if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
					{
						SetAllActiveCheckButtonsToPressed();
						gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
					}


					slotScript.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = lastClickedDragButton.ID;//we put the words on the selected slot
					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsA[lastClickedDragButton.ID];
					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

					slotScript.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = lastClickedDragButton.ID;
					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsB[lastClickedDragButton.ID];
					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

					ChangeToGray(lastClickedDragButton.gameObject);
					lastClickedDragButton.isEnabled = false;
					lastClickedDragButton = null;

					ShowSoloCheckButton(true, slotScript);


				}

			}


			lastClickedDragButton = null;
		}



		else if (lastClickedSlot != null)
		{ //ITS A SLOT ,  (only if the Slot is not clicked again ) 



		  //first case is when we clicked a slot while having another slot already selected

		  //do not allow if the lastclicked slot is the dragandDropAlt1 since it has 2 slots
			if (lastClickedSlot == slotScript.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>() ||
				lastClickedSlot == slotScript.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>()) //special 
			{
				// Clicking the block that is already selected deselects it. In drag mode the
				// labels are written again, because dragging may have cleared them.
				if (isTapTap == false)
				{
					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsA[lastClickedSlot.selectedID];
					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsB[lastClickedSlot.selectedID];

				}

				slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
				slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;



				lastClickedSlot = null;

			}//special



			else  //we have selected a slot NOT the displaying one
			{
				bool destinationSlotFilled = false;
				bool inSlot1 = true;

				//case 2 swapping words inside the same block. 
				if (DontAllowSameValuesInBothSlots == true && slotScript.dragAndDropComponentAlternative1.slots[1] != null) //dont allow the same word in  both slots
				{


					// Only when slot[1] exists: a drop onto slot[0] is refused if slot[1] already
					// holds the same ID, and the reverse for slot[1].
					inSlot1 = (slotScript.dragAndDropComponentAlternative1.slots[0] == slotScript);
					if (inSlot1)
					{

						if (slotScript.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID) // block itself first slot is filled first.
						{
							destinationSlotFilled = true;
						}

					}
					else
					{
						if (slotScript.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID) // block itself first slot is filled first.
						{
							destinationSlotFilled = true;
						}

					}



				}//end of case 2

				if (destinationSlotFilled == true)
				{
					lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
					GameObject whichChildsText;
					if (inSlot1)
					{
						whichChildsText = slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).gameObject; //the text one


					}
					else
					{
						whichChildsText = slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).gameObject; //the text one
					}


					// Shakes the conflicting text three ping-pong loops of 0.15 s, 1.8 units up,
					// in place of making the move.
					LeanTween.moveLocalY(whichChildsText, 1.8f, 0.15f).setLoopPingPong(3);
					//BLINK THE FILLED TEXT
					lastClickedDragButton = null;
					lastClickedSlot = null;

				}


				else
				{

					//what if there is an options selected and we click while another option is selected? we shall insert the new option and put the <empty> option as an option again.
					//first of all we need to free up the selected slot  light: ===========UNSELECT

					if (slotScript.selectedID != -1)
					{
						// The target was already filled, so its old option is released before
						// being overwritten. One usage step below the limit, the option becomes
						// selectable again.
						buttonUsageCounter[slotScript.selectedID]--;

						if (buttonUsageCounter[slotScript.selectedID] == numberOfSlots - 1)
						{

							ChangeToBlue(Buttons[slotScript.selectedID]);
						}

						NumberOfSlotsActive--;//Aktif kutucuk sayısını 1 azalttım.

						if (numberOfSlots == 0)
						{
							gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
						}
						else if (NumberOfSlotsActive == NumberOfSlotsChecked)
						{
							gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
						}
						if (ThereCanBeOnlyOne == true)
						{   //THIS FREEING IS REPEATED BECAUSE 1) WE USE A LOT OF CHECKS 2)WE DONT WANT TO INTERFERE WITH ONE OF THE OTHER CHECKS(VERY RISKHY) 3)WE CAN ARRAGNE A NEW STATE OF AFFAIRS
							Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
							ChangeToBlue(this.Buttons[slotScript.selectedID].gameObject);
						}

					}


					// The new ID is written to both slots before the texts are read, because the
					// lookup below goes through slotScript.selectedID.
					slotScript.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = lastClickedSlot.selectedID;//we put the words on the selected slot

					slotScript.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = lastClickedSlot.selectedID;//we put the words on the selected slot

					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsA[slotScript.selectedID];

					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsB[slotScript.selectedID];

					slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
					slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;



					//old slot gets back
					lastClickedSlot.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = -1;

					lastClickedSlot.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = -1;

					lastClickedSlot.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
					lastClickedSlot.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
					// Hide then show leaves NumberOfSlotsActive unchanged for a move; only the
					// per-block check buttons swap state.
					ShowSoloCheckButton(false, lastClickedSlot);
					//new slot has it 
					ShowSoloCheckButton(true, slotScript);


					//turning off the current master
					lastClickedSlot = null;

				}
			}

		} //end of second if





		//Second case (finally some action): is when we click a slot without having any other first
		else
		{
			//if its not filled then we dont care
			if (slotScript.selectedID != -1)
			{
				//EVERYTHING IS BETTER AUTOMATICALLY USING THE LAST CLICKED SLOT.
				lastClickedSlot = slotScript;
				// Red marks the selected slot; Check, ShowAll and the other click paths set it
				// back to blue.
				slotScript.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
				slotScript.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
			}
		}


		// Always clears the option selection, so no option stays selected after any slot click.
		lastClickedDragButton = null; //in case we have a remainings option on and a slot is clicked
	}

	#endregion


	#region Module Functions
	/// <summary>
	/// Used before the shared check is silently turned off, so filled blocks keep their checked
	/// look.
	/// </summary>
	public void SetAllActiveCheckButtonsToPressed()
	{
		for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
		{
			if (dragAndDropComponentAlternative1s[i].slots[0].GetComponent<DragAndDropSlot>().selectedID != -1)
			{
				dragAndDropComponentAlternative1s[i].soloCheckButton.GetComponent<SoloCheckButton>().isSelected = true;
			}
		}
	}

	public void ShowSoloCheckButton(bool show, DragAndDropSlot slot)
	{
		// Expects the slot to be a grandchild of its DragAndDropComponentAlternative1 object.
		SoloCheckButton theCheckScriptOfTheSlot = slot.transform.parent.transform.parent.GetComponent<DragAndDropComponentAlternative1>().soloCheckButton;
		if (show)
		{
			NumberOfSlotsActive++;
			theCheckScriptOfTheSlot.ChangeToCheckBlue();


			//if we didnt have any previous fill in the blank slots then the first block filled field need to turn the button on.
			if (NumberOfSlotsActive == 1 && !gameMaster.checkButton.GetComponent<MyUIToggle>().isActive)
			{
				gameMaster.SwitchButtonState(UIButton.Check);//this function just shows the Check button without pressing it

			}

			return;
		}


		else //hide
		{
			NumberOfSlotsActive--;
			theCheckScriptOfTheSlot.ChangeToCheckGray();
			if (NumberOfSlotsActive == 0)
			{
				gameMaster.SwitchButtonState(UIButton.Check);//this function just shows the Check button without pressing it

			}
		}



	}

	public void SoloCheckButtonPressed(bool isCheckOn)
	{
		if (isCheckOn == true)
		{
			NumberOfSlotsChecked++;
			// When every filled block has been checked one by one, the shared check shows as on
			// without firing.
			if (NumberOfSlotsChecked == NumberOfSlotsActive)
			{
				gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();

			}
		}
		else
		{

			NumberOfSlotsChecked--;
			gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
		}



	}

	/// <summary>
	/// Clicking outside empties a selected slot and returns its option, or else clears the selected
	/// option.
	/// </summary>
	public void OutsidePointClicked()
	{
		if (lastClickedSlot != null)
		{

			if (lastClickedSlot.selectedID != -1)
			{
				if (ThereCanBeOnlyOne == true)
				{
					Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
					ChangeToBlue(this.Buttons[lastClickedSlot.selectedID].gameObject);
				}
				else
				{
					buttonUsageCounter[lastClickedSlot.selectedID]--;

					// Same test as the counter check in DragSlotClicked, written as count + 1:
					// e.g. limit 2, counter 2 to 1, so the option turns blue again.
					if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
					{

						ChangeToBlue(this.Buttons[lastClickedSlot.selectedID].gameObject);
					}
				}
			}

			lastClickedSlot.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = -1;//Burada tıkladığım kutucuğun ID'sini tekrar -1 olarak atadım
			lastClickedSlot.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = -1;//Burada tıkladığım kutucuğun ID'sini tekrar -1 olarak atadım

			lastClickedSlot.dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = "";//Hemen sonrasında da text'i sıfırladım.
			lastClickedSlot.dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = "";//Hemen sonrasında da text'i sıfırladım.
			ShowSoloCheckButton(false, lastClickedSlot);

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

			ChangeToBlue(lastClickedDragButton.gameObject);         //the last clicked button gets back to normal
			lastClickedDragButton.isToggled = false;                //turn it back off
			lastClickedDragButton = null;

		}
	}

	/// <summary>
	/// With checkToggled, marks all filled blocks and returns true only when every filled block is
	/// correct and sound is requested. Without it, unchecks every filled block and returns false.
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

		if (lastClickedDragButton != null)
		{
			ChangeToBlue(lastClickedDragButton.gameObject);
			lastClickedDragButton.isToggled = false;
			lastClickedDragButton = null;
		}



		// Only slot[0] is used to judge a filled block, since both slots share one ID.
		int incorrectSlotCounter = 0;
		if (checkToggled == true)
		{
			NumberOfSlotsChecked = NumberOfSlotsActive;
			for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
			{
				//check if the slot is filled and then if the slot is incorrect
				if (dragAndDropComponentAlternative1s[i].slots[0].GetComponent<DragAndDropSlot>().selectedID != -1)
				{
					if (!dragAndDropComponentAlternative1s[i].slots[0].GetComponent<DragAndDropSlot>().IsSlotCorrect())
					{
						incorrectSlotCounter++;
					}
				}


				//masscheck on every  filled slot. 
				if (dragAndDropComponentAlternative1s[i].slots[0].GetComponent<DragAndDropSlot>().selectedID != -1)
				{
					dragAndDropComponentAlternative1s[i].MassCheck();
				}
			}
			if (playSound == true)
			{
				if (incorrectSlotCounter == 0)//if all slots are correct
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
			// A silent check always returns false, even when every answer is right.
			return false;
		}

		//if check toggled is not on then we need a UnCheck everywhere

		NumberOfSlotsChecked = 0;

		for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
		{

			if (dragAndDropComponentAlternative1s[i].slots[0].GetComponent<DragAndDropSlot>().selectedID != -1)
			{
				dragAndDropComponentAlternative1s[i].UnCheck(dragAndDropComponentAlternative1s[i].soloCheckButton);
			}

		}
		return false;

	}


	/// <summary>
	/// Reveals answers and locks the blocks; selections are dropped first so no half-done move
	/// stays behind.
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

			for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
			{
				dragAndDropComponentAlternative1s[i].AllShowButtonPressed();
				dragAndDropComponentAlternative1s[i].DissableAllSlots();
				dragAndDropComponentAlternative1s[i].soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckGray(); //3 lines that prevent the player from turning off all shown answer
				if (dragAndDropComponentAlternative1s[i].soloCheckCorrectButton)
					dragAndDropComponentAlternative1s[i].soloCheckCorrectButton.SetActive(false);
			}

		}

		// With spare options (more options than slots, or the flag is set), only options that are
		// some slot's correct answer are grayed; the others just stop getting clicks.
		if (Buttons.Count > numberOfSlots || IHaveAButtonINeverUse)
		{
			/*
			 * In this section : we run through all the buttons that we might have on the module.
			 * then all the answer slots that we have in the module.
			 * if the answer slots first part is having the correct id the button gets deactivated.
			 * if the answer slot's second part is having the correct index, the button is also deactivated
			 * else the button stops receiving clicks.
			 */
			for (int i = 0; i < Buttons.Count; i++)
			{
				for (int j = 0; j < dragAndDropComponentAlternative1s.Count; j++)
				{

					if (dragAndDropComponentAlternative1s[j].slots[0].GetComponent<DragAndDropSlot>().correctID == i)
					{
						ChangeToGray(Buttons[i]);
						break;
					}
					else if (dragAndDropComponentAlternative1s[j].slots[1] != null && dragAndDropComponentAlternative1s[j].slots[1].GetComponent<DragAndDropSlot>().correctID == i)
					{
						ChangeToGray(Buttons[i]);
						break;
					}
					else
					{
						// This runs for each non-matching block before a match is found; a grayed
						// option has lost raycasts anyway.
						Buttons[i].transform.GetComponent<Image>().raycastTarget = false;
					}
				}

			}
		}
		else
		{
			for (int i = 0; i < Buttons.Count; i++)
			{

				ChangeToGray(Buttons[i]);

			}
		}

	}

	/// <summary>
	/// Undoes ShowAll by re-enabling every option and restoring each block's slots.
	/// </summary>
	public void ReInstatePlayerSelections()
	{
		//reallowing the buttons
		for (int i = 0; i < Buttons.Count; i++)
		{

			ChangeToBlue(Buttons[i]);

		}

		for (int i = 0; i < dragAndDropComponentAlternative1s.Count; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				if (dragAndDropComponentAlternative1s[i].slots[j] != null)
				{
					dragAndDropComponentAlternative1s[i].RevertingASlot(j);
				}
			}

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


	#endregion


	public void PlaySound(bool playCorrectSound)
	{


		if (playCorrectSound == true)
		{
			// Plays through the game master's AudioSource, not this component's.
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
		//there is no coroutine here at the moment. just there needed to ran by interface
	}

	public void ChangeToRed(GameObject button)
	{
		button.transform.GetComponent<Image>().sprite = SelectedButton;
		button.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
	}

	public void ChangeToBlue(GameObject button)
	{
		button.transform.GetComponent<Image>().sprite = BlueButton;
		button.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
		// Changing colour also sets the enabled and clickable state, so these helpers are the
		// single place a button's interactivity changes.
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


	public Modules ReturnModuleType()
	{
		return Modules.DragAndDrop;
	}

	public void SecondarySoundWantsMainTrackToPause()
	{
		//no background sound on this, it wont ever be paused. just needed to adhere to the interface
	}


	/// <summary>
	/// A drop onto a slot is treated as a click on that slot. A drop anywhere else empties the
	/// dragged slot's block and frees its option.
	/// </summary>
	public void DraggedSlotReleased(DragAndDropSlot draggedSlot)
	{//When a slot is dragged and released over itself it would be filled without its label,
	 //so the label is put back here before the slot handles the click.
		if (slotUnderDraggingMouse)
		{
			if (lastClickedSlot == slotUnderDraggingMouse)
			{
				// finalForm takes priority over the plain A-list text when it is set.
				if (lastClickedSlot.finalForm != string.Empty)
				{
					lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = lastClickedSlot.GetComponent<DragAndDropSlot>().finalForm;
				}
				else
				{
					lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtonsA[lastClickedSlot.selected_ID];
				}

			}

			slotUnderDraggingMouse.dragAndDropComponentAlternative1.SlotClicked(slotUnderDraggingMouse);
		}
		else
		{
			//undoing the used for buttons
			if (ThereCanBeOnlyOne == false)
			{
				buttonUsageCounter[draggedSlot.selected_ID] -= 1;
			}

			ChangeToBlue(Buttons[draggedSlot.selected_ID]);
			draggedSlot.dragAndDropComponentAlternative1.slots[0].GetComponent<DragAndDropSlot>().selectedID = -1;
			draggedSlot.dragAndDropComponentAlternative1.slots[1].GetComponent<DragAndDropSlot>().selectedID = -1;

			NumberOfSlotsActive -= 1;
			if (NumberOfSlotsActive == 0)
			{
				gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
			}

			draggedSlot.dragAndDropComponentAlternative1.soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckGray();
			lastClickedSlot = null;
		}

	}
}
