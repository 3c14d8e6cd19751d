/*
 * A sound button that forwards each press to its SAMaster. The master uses ID as the index into
 * its clip list and calls back to recolour the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SAButton : MonoBehaviour, IPointerDownHandler
{

    public int ID;
    public Sprite Blue;
    public Sprite Orange;
    public SAMaster master;
    bool isBlue = true;


    /// <summary>
    /// Flips between the Blue and Orange sprites; isBlue starts true.
    /// </summary>
    public void ChangeButtonColor()
    {
        isBlue = !isBlue;

        if (isBlue)
            this.GetComponent<Image>().sprite = Blue;
        else
            this.GetComponent<Image>().sprite = Orange;
    }

    public void SetButtonColorToBlue()
    {
        isBlue = true;
        this.GetComponent<Image>().sprite = Blue;    
    }

    /// <summary>
    /// Makes the same request as a pointer press, for calls that do not come from a pointer event.
    /// </summary>
    public void SaPressed()
    {       
        master.RequestToPlaySASound(this);
    }
   
    public void OnPointerDown(PointerEventData eventData)
    {        
        master.RequestToPlaySASound(this);
    }

}
