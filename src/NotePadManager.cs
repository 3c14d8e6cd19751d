/*
 * Runs a multi-page notepad on one live RawImage texture. Each page's pixels are kept as a
 * separate Texture2D; changing page copies the live pixels out and the chosen page's pixels back
 * in. Loose Image objects on the notepad are parked in a per-page container that is active only
 * for its page. notePadPages, ListOfItemContainers and the drawable's notepadBlocks undo records
 * line up by position, and pageIndex counts from 1, so page n uses slot n-1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Extensions;

public class NotePadManager : MonoBehaviour
{
    public List<Texture2D> notePadPages = new List<Texture2D>();
    public List<Transform> ListOfItemContainers = new List<Transform>();
    public int pageIndex = 1;

    public TMP_Text pageCounter;
    private Color32 empty = new Color32(0, 0, 0, 0);
    public Sprite EnabledArrowNext;
    public Sprite DisabledArrowNext;
    public Sprite EnabledArrowPrevious;
    public Sprite DisabledArrowPrevious;

    public Image NextPageButton;
    public Image PreviousPageButton;
    public WhiteboardInteraction whiteboardInteraction;
    public RawImage notePadRawImage;

    public Canvas ConfirmationCanvas;
    public Image RemoveButton;

    public void InstantiateNotePad() //We run this only when the first note pad is instantiated
    {

        for (int i = ListOfItemContainers.Count - 1; i >= 0 ; i--)
        {
            Destroy(ListOfItemContainers[i].gameObject);
        }

        // Page one's undo history restarts with the current drawing as step 0.
        whiteboardInteraction.myDrawable.notepadBlocks[0] = new FreeDraw.Drawable2.NotepadBlocks();
        whiteboardInteraction.myDrawable.notepadBlocks[0].undoStepsNotePadColor[0] = whiteboardInteraction.myDrawable.notePadTexture.GetPixels32();
        whiteboardInteraction.myDrawable.notepadBlocks[0].stepsTaken = 0;
        whiteboardInteraction.myDrawable.notepadBlocks[0].undoCounter = 0;

        notePadRawImage.texture = whiteboardInteraction.myDrawable.notePadTexture;
        ListOfItemContainers.Clear();
        notePadPages.Clear();

        pageIndex = 1;

       
        // Page one is stored as the live texture itself rather than a copy, and StoreExistingPage
        // checks for this before it destroys a stored page.
        notePadPages.Add(notePadRawImage.texture as Texture2D);
        // New containers start inactive, so page one's container is activated explicitly.
        CreateNewItemsContainer();
        ListOfItemContainers[0].gameObject.SetActive(true);

        UpdatePageCounterString();
        // One page: it cannot be deleted and there is no page to turn to.
        RemoveButton.raycastTarget = false;
        DesideTheMovementButtons();
    }

   public void AddNewPage()
    {
        StoreExistingPage();
        // Loose items go into the current page's container before it is hidden;
        // MoveAllChildrenToContainer takes the one-based page number.
        MoveAllChildrenToContainer(pageIndex);

        ListOfItemContainers[pageIndex-1].gameObject.SetActive(false);

        AddANewEmptyPage();

        // The new page is always last, whatever page was open: from page 1 of 3 this moves to page
        // 4 of 4.
        pageIndex = ListOfItemContainers.Count;

        ListOfItemContainers[pageIndex-1].gameObject.SetActive(true);
        LoadPageTexture( (pageIndex-1));

        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1] = new FreeDraw.Drawable2.NotepadBlocks();
        // The blank page that was just loaded becomes the new page's undo step 0.
        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor[0] = whiteboardInteraction.myDrawable.notePadTexture.GetPixels32();
        UpdatePageCounterString();

        RemoveButton.raycastTarget = true;
        DesideTheMovementButtons();
    }
    public void AskForDeletionConfirmation()
    {
        ConfirmationCanvas.enabled = true;
        // The dialog content is the canvas's first child's first child, and it is shown and hidden
        // together with the canvas.
        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    public void DeletingPageCanceled()
    {
        ConfirmationCanvas.enabled = false;
        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
    }

    public void DeletePage()
    {
        ConfirmationCanvas.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        ConfirmationCanvas.enabled = false;

        // Loose items still on the notepad belong to the page being deleted, so they are destroyed
        // rather than parked.
        DeleteAllItemsInRawImage();
        notePadPages.RemoveAt(pageIndex - 1);
        Destroy(ListOfItemContainers[pageIndex-1].gameObject);
        ListOfItemContainers.RemoveAt(pageIndex-1);
        // The later pages' undo blocks move down one slot with their pages.
        System.Array.Copy(whiteboardInteraction.myDrawable.notepadBlocks, pageIndex, whiteboardInteraction.myDrawable.notepadBlocks, pageIndex - 1, whiteboardInteraction.myDrawable.notepadBlocks.Length - pageIndex);

        // Example: deleting page 3 of 3 leaves 2 pages and moves to page 2; deleting page 2 of 3
        // stays on page 2, which is now the former page 3.
        if (pageIndex > notePadPages.Count) //If the page index is the last one, then decrease by one
        {
            pageIndex--;
        }

        LoadPageTexture(pageIndex - 1);

        ListOfItemContainers[pageIndex - 1].gameObject.SetActive(true);  //Activate the proper item container

        if (notePadPages.Count == 1)
        {
            RemoveButton.raycastTarget = false;
        }
        UpdatePageCounterString();
        DesideTheMovementButtons();
    }
    public void GoToNextPage()
    {
      
        // A later page must exist, and the next arrow stops taking clicks on the last page.
        // pageIndex moves only after storing, so the current page's pixels and items are filed
        // under its own slot.
        ListOfItemContainers[pageIndex].gameObject.SetActive(true);  //Activate the proper item container
        ListOfItemContainers[pageIndex-1].gameObject.SetActive(false);  //Dissable the previous item container

        StoreExistingPage();
        MoveAllChildrenToContainer(pageIndex);

        pageIndex++;

        UpdatePageCounterString();

        LoadPageTexture(pageIndex - 1);

        DesideTheMovementButtons();
    }
    public void GoToPreviousPage()
    {
        // pageIndex must be at least 2, because slot pageIndex-2 holds the previous page; the
        // previous arrow is blocked on page 1.
        ListOfItemContainers[pageIndex-1].gameObject.SetActive(false); //Dissable the previous item container
        ListOfItemContainers[pageIndex-2].gameObject.SetActive(true);  //Activate the proper item container

        StoreExistingPage();
        MoveAllChildrenToContainer(pageIndex);

        pageIndex--;

        UpdatePageCounterString();

        LoadPageTexture(pageIndex-1);

        DesideTheMovementButtons();
    }

    public void UpdatePageCounterString()
    {
        pageCounter.text = pageIndex.ToString() + "/" + notePadPages.Count.ToString();
    }

    public void StoreExistingPage()
    {
        
        // The copy is made at the live texture's size, so LoadPageTexture can copy it back pixel
        // for pixel.
        Texture2D notePad = new Texture2D(notePadRawImage.texture.width, notePadRawImage.texture.height, TextureFormat.RGBA32,false);
        notePad.name = (pageIndex).ToString();
        notePad.SetPixels32((notePadRawImage.texture as Texture2D).GetPixels32()); //Store current texture
        notePad.Apply();
        // The page's previous copy is released, but never the live texture page one starts with.
        if (notePadPages[pageIndex - 1] != notePadRawImage.texture)
            Destroy(notePadPages[pageIndex - 1]);
        notePadPages[pageIndex - 1] = notePad;
    }
    public void AddANewEmptyPage()
    {
      
        Texture2D notePad = new Texture2D(notePadRawImage.texture.width, notePadRawImage.texture.height, TextureFormat.RGBA32,false);
        notePad.name = (notePadPages.Count + 1).ToString();
        notePad = ClearTexture(notePad);
        notePadPages.Add(notePad);

        CreateNewItemsContainer();

    }

    public Texture2D ClearTexture(Texture2D texture)
    {
        // The array is sized from the live texture, so the texture passed in must have the same
        // dimensions, as every notepad page does.
        Color32[] newColors = new Color32[notePadRawImage.texture.width * notePadRawImage.texture.height];
        newColors.Fill(new Color32[1] { empty });
        texture.SetPixels32(newColors);
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// Overwrites the live texture with a stored page, and Apply uploads the change so it is
    /// displayed.
    /// </summary>
    public void LoadPageTexture(int index)
    {    
        (notePadRawImage.texture as Texture2D).SetPixels32(notePadPages[index].GetPixels32());
        (notePadRawImage.texture as Texture2D).Apply();
    }

    /// <summary>
    /// Clears the current page's loose items, its parked items and its undo history; the page's
    /// pixels are left as they are.
    /// </summary>
    public void ResetNotePad()
    {
        DeleteAllItemsInRawImage();
        DeleteItemsInItemContainer();
        DeleteAllPageUndoSteps();
    }

    private void DeleteAllPageUndoSteps()
    {
        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoCounter = 0;
        whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].stepsTaken = 0;

        // The loop starts at 1, so step 0, the page's starting snapshot, is kept and later steps
        // are dropped.
        for (int k = 1; k < whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor.Length; k++)
        {
            whiteboardInteraction.myDrawable.notepadBlocks[pageIndex - 1].undoStepsNotePadColor[k] = null;
        }
    }

    private void DeleteItemsInItemContainer()
    {
        Transform Container = ListOfItemContainers[pageIndex - 1];
        for (int i = Container.childCount - 1; i >= 0; i--)
        {
            Destroy(Container.GetChild(i).gameObject);
        }
    }

    public void CreateNewItemsContainer(bool activate = false)
    {
        GameObject container = new GameObject("Items Container " + (ListOfItemContainers.Count).ToString(), typeof(RectTransform));
        container.transform.SetParent(notePadRawImage.transform, false);
        // A container has a RectTransform but no Image, so the Image-only loops that move or
        // delete loose items leave containers alone.
        container.GetComponent<RectTransform>().sizeDelta = Vector2.zero; //Size set to zero
        if (activate == false) //If the option to activate instantly is not true then dissable the container
        {
            container.SetActive(false);
        }           
        ListOfItemContainers.Add(container.transform);
    }
    
    public Transform ReturnTransformOfItemContainer()
    {
        return ListOfItemContainers[pageIndex - 1];
    }
    public void MoveAllChildrenToContainer(int containerNumber)
    {
        // Page number 0 is treated as page 1, so slot 0 is used instead of index -1.
        if (containerNumber == 0) //The first one behaves differently
        {
            containerNumber = 1;
        }
        // The loop runs backwards because each reparenting removes a child and shifts the later
        // indices. SetParent without a second argument keeps world positions, so items stay where
        // they appear on screen.
        for (int i = notePadRawImage.transform.childCount -1; i >= 0; i--)
        {
            if (notePadRawImage.transform.GetChild(i).GetComponent<Image>())
            {
                notePadRawImage.transform.GetChild(i).transform.SetParent(ListOfItemContainers[containerNumber-1]);
            }
        }
    }
    public void DeleteAllItemsInRawImage()
    {
        for (int i = notePadRawImage.transform.childCount - 1; i >= 0; i--)
        {
            if (notePadRawImage.transform.GetChild(i).GetComponent<Image>())
            {
                Destroy(notePadRawImage.transform.GetChild(i).gameObject);
            }
        }
    }

    public void DesideTheMovementButtons()
    {
        if (pageIndex == 1)
        {
            PreviousPageButton.sprite = DisabledArrowPrevious;
            PreviousPageButton.raycastTarget = false;
        }
        else
        {
            PreviousPageButton.sprite = EnabledArrowPrevious;
            PreviousPageButton.raycastTarget = true;
        }

        // The container count is used here because it stays equal to the page count.
        if (pageIndex == ListOfItemContainers.Count)
        {
            NextPageButton.sprite = DisabledArrowNext;
            NextPageButton.raycastTarget = false;
        }
        else
        {
            NextPageButton.sprite = EnabledArrowNext;
            NextPageButton.raycastTarget = true;
        }

        // The whiteboard is given the zero-based page slot so it can set its do and undo buttons.
        whiteboardInteraction.DecideTheFateOfDoUndoButtons(pageIndex - 1);
    }

    public void DeleteTheFirstEntry()
    {
        Destroy(ListOfItemContainers[0].gameObject);
        ListOfItemContainers.Clear();
        notePadPages.Clear();
    }

    public void DecideToOpenTheDeleteButton()
    {
        if (notePadPages.Count > 1)
        {
            RemoveButton.raycastTarget = true;
        }
    }

    public void DissableAllAllItemContainersExceptTheFirst()
    {
        // The loop starts at 1, so the first container keeps whatever active state it had.
        for (int i = 1; i < ListOfItemContainers.Count; i++)
        {
            ListOfItemContainers[i].gameObject.SetActive(false);
        }
    }
}
