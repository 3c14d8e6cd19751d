/// <summary>
/// A clickable part of a listen-and-read text (the element type of ListenAndReadLogic.clickableSections).
/// </summary>
[System.Serializable]
public class ClickableSection
{
}
