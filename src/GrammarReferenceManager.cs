using UnityEngine;

/// <summary>
/// The grammar reference pop-up: lays the page's grammar images out as Show More does, in English
/// or in Greek.
/// </summary>
public class GrammarReferenceManager : ShowMoreManager
{
    private bool isEnglish = true;

    public new void InstantiateCanvas()
    {
        showMoreImages = gameMaster.moduleLinks.ReturnGrammarReference_Image(isEnglish).ToArray();
        ApplyShowMoreImages();
        myScrollbar.value = 1;
    }

    public void SwitchLanguageInGrammarReference()
    {
        isEnglish = !isEnglish;
        InstantiateCanvas();
    }
}
