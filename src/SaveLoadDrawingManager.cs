/*
 * Runs the save and load dialogs for whiteboard drawings. Each request ensures the Saved Files
 * folder under persistentDataPath exists. It then shows this Canvas and the save or load panel,
 * resets the cursor, and rebuilds the list of names from the first .xml file in each subfolder.
 * Confirming a save hands the typed name to whiteboardInteraction as a coroutine, after an
 * overwrite prompt if the name is already listed. Confirming a load accepts only a listed name.
 * The OK handlers compare against FileNames, so GenerateSavedFilesList must refresh it first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.IO;
using System.Xml.Serialization;
using TMPro;
using Random = UnityEngine.Random;

public class SaveLoadDrawingManager : MonoBehaviour {

    public WhiteboardInteraction whiteboardInteraction;

    public List<string> FileNames = new List<string>();

    public GameObject savedEntryPrefab;

    public Transform SavedFiles_Content_container;
    public Transform LoadedFiles_Content_container;

    public TMP_InputField inputField;

    public TMP_InputField loadingName;


    public GameObject SaveConfirmationPanel;
    public GameObject LoadingErrorWarning;

    public void SaveRequest() {

        // GetFilesFromFolder reads this folder, so it has to exist before the list is built.
        if (!Directory.Exists(Application.persistentDataPath + "/Saved Files/")) // if it doesn't exist, create it
            Directory.CreateDirectory(Application.persistentDataPath + "/Saved Files/");

        GetComponent<Canvas>().enabled = true;
        // Child 1 of the first child is the save panel and child 2 is the load panel.
        this.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);

        // A null texture restores the default cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);

        GenerateSavedFilesList(true);
    }

    public void GenerateSavedFilesList(bool isSaving)
    {
        // Both input fields are cleared whenever either dialog opens.
        inputField.text = string.Empty;
        loadingName.text = string.Empty;

        GetFilesFromFolder();
        CreateEntries(isSaving);
    }

    void CreateEntries(bool isSaving)
    {
        Transform transformToUse;

        if (isSaving)
            transformToUse = SavedFiles_Content_container;
        else
            transformToUse = LoadedFiles_Content_container;

        for (int i = 0; i < FileNames.Count; i++)
        {
            GameObject entryGO;

            // Existing entries are reused in order. Only missing ones are instantiated and wired
            // to this dialog's input field; reused ones keep the field they were first wired to.
            if (transformToUse.childCount > i)
            {
                entryGO = transformToUse.GetChild(i).gameObject;
            }
            else
            {
                entryGO = Instantiate(savedEntryPrefab, transformToUse);

                if (isSaving)
                    entryGO.GetComponent<FileNameClicked>().myInput = inputField;
                else
                    entryGO.GetComponent<FileNameClicked>().myInput = loadingName;
            }

            entryGO.transform.GetChild(0).GetComponent<TMP_Text>().text = FileNames[i];
        }

        // Surplus entries are destroyed from the last index down; e.g. 5 entries and 3 names
        // destroys children 4 and 3. Destroy is deferred, so childCount does not shrink during the
        // loop.
        if (transformToUse.childCount > FileNames.Count)        
            for (int i = transformToUse.childCount - 1; i >= FileNames.Count; i--)
                Destroy(transformToUse.GetChild(i).gameObject);        
    }

    public void GetFilesFromFolder()
    {
        FileNames.Clear();

        // Get all the Directories of the Saved Files
        string[] folders = Directory.GetDirectories(Application.persistentDataPath + "/Saved Files/");

        // get all the names of the directories
        foreach (string folder in folders)
        {
            // Get the file in the Directory
            string[] xmlFiles = Directory.GetFiles(folder, "*.xml");

            // Folders without an .xml file are skipped, and only the first file found in a folder
            // is listed.
            if (xmlFiles.Length != 0) // if it's found
            {
                // Splits on the last backslash or slash, so only the file name is kept.
                int nameStart = xmlFiles[0].LastIndexOfAny(new[] { '\\', '/' }) + 1;

                // Get the name of the file and exclude the extension
                string fileName = xmlFiles[0].Substring(nameStart, xmlFiles[0].Length - nameStart);
                // Drops the four characters of ".xml"; e.g. ".../Saved Files/Sketch/Sketch.xml"
                // becomes "Sketch".
                fileName = fileName.Substring(0, fileName.Length - 4);

                FileNames.Add(fileName);
            }
        }
    }

    public void saveFileCancelButtonPressed()
    {
        GetComponent<Canvas>().enabled = false;
        this.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
    }

    public void SaveFileOKButtonPressed()
    {
        // The match is exact and case-sensitive against the names last listed.
        if(FileNames.IndexOf(inputField.text) != -1)
        {
            PopUpConfimationWindow(inputField.text);
        }
        else
        {
            GetComponent<Canvas>().enabled = false;
            this.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            // The save runs as a coroutine on this component after the dialog is closed.
            StartCoroutine(whiteboardInteraction.StorePageToXMLAndThenSave(true, inputField.text));
        }

    }

    void PopUpConfimationWindow(string name)
    {
        SaveConfirmationPanel.transform.GetChild(0).GetComponent<TMP_Text>().text = " A file with the name <b> " + name + "</b> already exists." + Environment.NewLine + Environment.NewLine +
            "Would you like to overwrite it?";

        SaveConfirmationPanel.SetActive(true);
    }

    /// <summary>
    /// Overwrites using the name still held in inputField.
    /// </summary>
    public void ConfirmationOKPressed()
    {
        GetComponent<Canvas>().enabled = false;
        this.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

        StartCoroutine(whiteboardInteraction.StorePageToXMLAndThenSave(true, inputField.text));
    }

    public void LoadRequest()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/Saved Files/")) // if it doesn't exist, create it
            Directory.CreateDirectory(Application.persistentDataPath + "/Saved Files/");

        GetComponent<Canvas>().enabled = true;
        this.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);

        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        GenerateSavedFilesList(false);
    }

    public void OkButtonpressedForLoading()
    {
        // A name not in the current list shows LoadingErrorWarning and keeps the dialog open.
        if(FileNames.IndexOf(loadingName.text) == -1)
        {
            LoadingErrorWarning.SetActive(true);    
        }
        else
        { 
            whiteboardInteraction.Load(loadingName.text);
            GetComponent<Canvas>().enabled = false;
            this.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        }
    }


    public void CancelButtonpressedForLoading()
    {
        GetComponent<Canvas>().enabled = false;
        this.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
    }



}
