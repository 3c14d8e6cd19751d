using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//Para maggrab sang mga correct answer from player and para ma switch ang images sa speaker..

public class ButtonSelected : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler {

    public bool isSelected;
    public Image myImage;
    public Sprite spriteOn, spriteOff;


    //Pagka pull down ma select gid ang speaker or maflip ang images, depende sa situation..
    public void OnPointerDown (PointerEventData eventData)
    {
        isSelected = !isSelected;
        SwitchImage();
    }

    public void OnPointerEnter (PointerEventData eventData)
    {
        transform.localScale = Vector3.one * 1.1f;
    }

    //Pag leave sang speaker mabalik gid sang balik na origina lsize..
    public void OnPointerExit (PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }


    public void SwitchImage()
    {
        if (isSelected == true)
        {
            myImage.sprite = spriteOn;
        }

        else
        {
            myImage.sprite = spriteOff;
        }
    }
}
