/*
 * Builds a crossword grid. ReadTXT keeps the non-empty lines of the text asset as rows.
 * CreateTable destroys any existing cells under CrosswordTransform and instantiates one cell
 * prefab per character, row by row.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrosswordsCreator : MonoBehaviour
{
    
    public TextAsset CrosswordText;
    private List<string> CleanEntries = new List<string>();
    public GameObject cellPrefab;
    public Transform CrosswordTransform;

    public void GenerateCrosswordCells()
    {
        ReadTXT();
        CreateTable();
    }
    public void ReadTXT()
    {
        string[] lines = CrosswordText.text.Split(new[] { '\r', '\n' });
        CleanEntries.Clear();
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != string.Empty)
            {
                CleanEntries.Add(lines[i]);
            }
        }
    }
    
    public void CreateTable()
    {

        // Walks backward because DestroyImmediate removes each child at once, which shifts the
        // indices of later children.
        for (int i = CrosswordTransform.childCount -1; i >= 0; i--)
        {
            DestroyImmediate(CrosswordTransform.GetChild(i).gameObject);
        }
        
        for (int i = 0; i< CleanEntries.Count;i++)
        {
            // Every row uses the first row's length, so every line must be at least that long.
            for (int j = 0; j < CleanEntries[0].Length; j++)
            {
                var instance = Instantiate(cellPrefab, CrosswordTransform);
                
                instance.transform.GetChild(0).GetComponent<TMPro.TMP_Text>().text = CleanEntries[i][j].ToString();
                // Names each cell by a row letter starting at 'a' plus its column number; for
                // example, row 1 column 3 becomes "b3".
                instance.name = ((char)(i + 97)) + j.ToString();

            }
        } 
    }
   
    
}
