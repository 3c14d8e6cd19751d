/// <summary>
/// Plain data holder for an English text, Greek text and image path.
/// </summary>
public class WordListData
{
    public string EnglishText;
    public string GreekText;
    public string ImagePath;
}
