/*
 * Applies font size, colour, font and style choices to a text label and its input field. The size
 * is kept in PlayerPrefs under "fontSize". Each setter first notes whether the input field is
 * shown. After the change it reactivates the field through TextInputControls, so editing can go
 * on.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DrawTextController : MonoBehaviour
{
    public int fontSize = 30;

    public TMP_Text myText;
    public TMP_InputField myInput;

    public TMP_InputField myPanelInput;

    public TMP_FontAsset[] Fonts = new TMP_FontAsset[3];

    private bool reactivateInputField;
    public void Awake()
    {
        // A saved size from an earlier session replaces the default of 30 and is shown in the
        // panel field.
        if(PlayerPrefs.HasKey("fontSize"))
        {
            fontSize = PlayerPrefs.GetInt("fontSize");
            myPanelInput.text = fontSize.ToString();
        }
    }

    public void ChangeFontSize(int value)
    {
        // Each call reactivates the field only when it is shown now.
        reactivateInputField = myInput.gameObject.activeInHierarchy;
        // Non-numeric or empty panel text counts as the current size; the new size is saved to
        // PlayerPrefs for later sessions.
        fontSize = (int.TryParse(myPanelInput.text, out int typedSize) ? typedSize : fontSize) + value;
        myPanelInput.text = fontSize.ToString();
        if (myInput != null)
        {
            myText.fontSize = fontSize;
            myInput.pointSize = fontSize;
        }
        PlayerPrefs.SetInt("fontSize", fontSize);
        if (reactivateInputField)
        {
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }
    }

    public void ColorTheFrame(Color color)
    {
        myText.GetComponentInParent<Image>().color = color;
    }

    public void PassColor(Color color)
    {
        // The active state is captured before the change so the field is reactivated only if it
        // was showing.
        reactivateInputField = myInput.gameObject.activeInHierarchy;

        myText.color = color;
        myInput.textComponent.color = color;

        if (reactivateInputField)
        {
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }
    }

    public void passFont(int Id)
    {
        reactivateInputField = myInput.gameObject.activeInHierarchy;

        // Id indexes Fonts, which holds three entries by default, so Id must be 0 to 2.
        myText.font = Fonts[Id];
        myInput.fontAsset = Fonts[Id];

        if (reactivateInputField)
        {
            myInput.gameObject.SetActive(true);
            myInput.GetComponent<TextInputControls>().ReactivateInputField();
        }

        // Font 0 also resets the style to Normal, clearing any underline or strikethrough.
        if (Id == 0)
        {
            myText.fontStyle = FontStyles.Normal;
            myInput.textComponent.fontStyle = FontStyles.Normal;
        }
            
    }

    public void PassEffect(int effectID)
    {
        // Each effect replaces the whole style, so underline and strikethrough never combine. Ids
        // other than 0 and 1 change nothing.
        if(effectID == 0)
        {
            myText.fontStyle = FontStyles.Underline;
            myInput.textComponent.fontStyle = FontStyles.Underline;

        }
        if (effectID == 1)
        {
            myText.fontStyle = FontStyles.Strikethrough;
            myInput.textComponent.fontStyle = FontStyles.Strikethrough;
        }

        
    }

}
