/*
 * Runs page navigation for a book of pages kept in separate scenes, and keeps the toolbar, pop-up
 * windows and layout in step with whichever page is loaded. A navigation request starts
 * SceneLoading_coroutine, which loads the new page additively and unloads the old one. It then
 * finds the page's PageManager and Game_canvas roots, gathers module logic from the page's module
 * list and calls NewModuleLoaded. That method sets buttons, background, pop-ups and layout from
 * the first module's type. LoadingPageComplete is cleared when a load starts and set again at the
 * end, so requests made during a load are dropped. Pop-up state lives in parallel lists indexed by
 * button ID, and VisibleWindow maps each ID to the window one higher.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// OpenPopUpPanel casts buttonID + 1 to this enum, so the order after Module must match the order
/// of PopUpCanvases: ID 0 is ShowMore, ID 2 is WordList, ID 3 is GrammarReference.
/// </summary>
public enum VisibleWindows { Module = 0, ShowMore, WordSearch, WordList, GrammarReference, Painting }

public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Backing field for VisibleWindow. The setter compares the incoming value against it before
    /// overwriting it.
    /// </summary>
    public VisibleWindows _visibleWindow;
    public VisibleWindows VisibleWindow
    {
        get { return _visibleWindow; }
        // Side effects run only when the value changes. Module hides the painting blocker and
        // shows the game canvas. ShowMore and GrammarReference show the blocker and hide the
        // canvas. Painting raises UIPanelBlocker and returns the whiteboard panels to draw mode.
        // WordSearch and WordList fall to the default branch, which only logs.
        set
        {
            if (value != _visibleWindow)
            {
                switch (value)
                {
                    case VisibleWindows.Module:

                        if (PaintingPanelBlocker.activeInHierarchy)
                        {
                            PaintingPanelBlocker.SetActive(false);
                        }
                        // This reads the previous window because the field is assigned only after
                        // the switch. Leaving Painting starts a wait that lowers UIPanelBlocker
                        // once any page load has finished.
                        if (_visibleWindow == VisibleWindows.Painting)
                        {
                            StartCoroutine(WaitForSceneToBeReady());
                        }
                        if (GameCanvas)
                        {
                            GameCanvas.enabled = true;
                        }
                        break;
                    case VisibleWindows.ShowMore:
                        if (!PaintingPanelBlocker.activeInHierarchy)
                        {
                            PaintingPanelBlocker.SetActive(true);
                        }
                        if (GameCanvas)
                        {
                            GameCanvas.enabled = false;
                        }
                        break;
                    case VisibleWindows.GrammarReference:
                        if (!PaintingPanelBlocker.activeInHierarchy)
                        {
                            PaintingPanelBlocker.SetActive(true);
                        }
                        if (GameCanvas)
                        {
                            GameCanvas.enabled = false;
                        }
                        break;
                    case VisibleWindows.Painting:
                        UIPanelBlocker.SetActive(true);
                        GetComponent<WhiteboardInteraction>().RestorePanelsToDrawMode();
                        break;
                    case VisibleWindows.WordSearch:
                    case VisibleWindows.WordList:
                    default: Debug.Log(" in default you should never see this"); break;

                }
            }
            // The field is stored after the switch so that the cases above can still see the old
            // window.
            _visibleWindow = value;
        }
    }

    /// <summary>
    /// This list is refilled on every load in the same order as the page's ListOfModulesInTask.
    /// Index 0 is the first module, whose type drives most toolbar and layout choices.
    /// </summary>
    [HideInInspector]
    public List<IInteractiveModuleLogic> moduleLogic = new List<IInteractiveModuleLogic>();
    /// <summary>
    /// Entries from index 6 onward are the pop-up toggles: CloseOtherPopUpPanels uses i + 6 for
    /// pop-up i, and UnToggle starts at 6.
    /// </summary>
    [HideInInspector]
    public List<GameObject> InteractionButtons = new List<GameObject>();
    /// <summary>
    /// Socket 0 stands in for all sockets when DissableOrEnableExcerciseControls tests whether they
    /// are showing. Socket 3 is hidden when a pop-up closes on a page without a game canvas.
    /// </summary>
    [HideInInspector]
    public List<GameObject> InteractionSockets = new List<GameObject>();
    /// <summary>
    /// Open flag per pop-up, indexed by button ID in parallel with PopUpCanvases.
    /// ShowAndHidePopUpPanels flips it, and CloseOtherPopUpPanels clears it.
    /// </summary>
    [HideInInspector]
    public List<bool> isCanvasOpen = new List<bool>();
    /// <summary>
    /// A false entry makes the next open go through the build path of OpenPopUpPanel.
    /// SetPopUpCanvasesToUnloaded clears every entry after each page load, and PopUpCanvases and
    /// CanvasGroups must be at least as long as this list.
    /// </summary>
    [HideInInspector]
    public List<bool> isCanvasLoaded = new List<bool>();
    /// <summary>
    /// Gate for navigation. It is false from the start of a load until NewModuleLoaded finishes, or
    /// until the coroutine stops on a page without a module list.
    /// </summary>
    [HideInInspector]
    public bool LoadingPageComplete = true;
    [HideInInspector]
    public List<Canvas> PopUpCanvases = new List<Canvas>();
    [HideInInspector]
    public List<CanvasGroup> CanvasGroups = new List<CanvasGroup>();


    /// <summary>
    /// Hotspot used by ChangeToGrabbed when it sets the grabbed cursor.
    /// </summary>
    public Vector2 hotSpot = Vector2.zero;
    public Vector2 hotSpot1 = Vector2.zero;
    public Vector2 hotSpot2 = Vector2.zero;
    /// <summary>
    /// Applied once in Awake as the application's target frame rate.
    /// </summary>
    public int targetFrame = 100;
    [HideInInspector]
    public PageManager pageManager;
    /// <summary>
    /// Caches the WhiteboardInteraction on this object, which the load coroutine and the pop-up
    /// handlers call.
    /// </summary>
    public void Awake()
    {
        Application.targetFrameRate = targetFrame;
        whiteboardInteraction = GetComponent<WhiteboardInteraction>();
    }

    public Scene newlyLoadedScene;
    public string scenename;
    public Scene ModuleScene;
    /// <summary>
    /// Requests are ignored while a load is running. The flag is cleared before the coroutine
    /// starts, so a second call in the same frame is also dropped.
    /// </summary>
    public void LoadSceneByPath(string scenePath)
    {
        if (LoadingPageComplete)
        {
            LoadingPageComplete = false;
            StartCoroutine(SceneLoading_coroutine(scenePath));
        }
    }

    /// <summary>
    /// Order of the load: toolbar cleanup, enter animation, hold the new scene, a 0.8 s pause,
    /// unload the old page, activate the new one, exit animation, wait for the unload, find roots
    /// and modules, then run NewModuleLoaded.
    /// </summary>
    IEnumerator SceneLoading_coroutine(string scenePath)
    {
        whiteboardInteraction.WhiteBoardToolBarTasks();
        

        //scene management

        sceneTransition.PlayTransitionAnimationEnter();
        // Waits one frame so the enter animation has started before loading begins.
        yield return (null);

        // The scene is loaded additively with activation held back, so the old page stays on
        // screen during the transition.
        AsyncOperation newSceneLoading = SceneManager.LoadSceneAsync(scenePath, LoadSceneMode.Additive);
        newSceneLoading.allowSceneActivation = false;

        yield return (null);
        yield return new WaitForSeconds(0.8f);
        whiteboardInteraction.ResetZoomPanel();

        // The old path is unloaded while the new page is still loading. LoadedModulePath is
        // switched straight away, so Reset and later navigation refer to the new page.
        AsyncOperation sceneUnloading = SceneManager.UnloadSceneAsync(BookNavigation.LoadedModulePath);
        BookNavigation.LoadedModulePath = scenePath;

        while (!newSceneLoading.isDone)
        {
            // With allowSceneActivation false, Unity holds progress at 0.9 until activation is
            // allowed. Reaching 0.9 therefore means the scene is ready to be switched in.
            if (newSceneLoading.progress >= 0.9f)
            {
                newSceneLoading.allowSceneActivation = true;
            }
            yield return (null);

        }
        // Pop-ups and toggles from the old page are closed here, which also clears every
        // isCanvasOpen entry before SetPopUpCanvasesToUnloaded runs.
        sceneTransition.PlayTransitionAnimationExit();
        CloseSecondaryWindows();

        // The rest of the setup runs only after the old page has finished unloading.
        while (!sceneUnloading.isDone)
        {

            yield return (null);
        }
        newlyLoadedScene = SceneManager.GetSceneByPath(scenePath);

        // Every root is looked at, so "PageManager" and "Game_canvas" are found in either order.
        foreach (var item in newlyLoadedScene.GetRootGameObjects())
        {

            if (item.name == "PageManager")
            {

                // If several roots share a name, the last one found wins. On a page with no
                // Game_canvas root, GameCanvas still points at the previous page's canvas, which
                // Unity's checks treat as false once that page is destroyed.
                pageManager = item.GetComponent<PageManager>();
            }
            if (item.name == "Game_canvas")
            {
                GameCanvas = item.GetComponent<Canvas>();
            }
        }
        // Modules are gathered in list order, so moduleLogic[i] matches ListOfModulesInTask[i].
        moduleLogic.Clear();
        if (pageManager.ListOfModulesInTask != null)
        {
            for (int i = 0; i < pageManager.ListOfModulesInTask.Count; i++)
            {
                moduleLogic.Add(pageManager.ListOfModulesInTask[i].GetComponent<IInteractiveModuleLogic>());
            }

            // Only the first module is consulted for the links component, the game master handle
            // and the sound manager.
            moduleLinks = pageManager.ListOfModulesInTask[0].GetComponent<ShowMoreGrammarReferenceVideoLinks>();

            if (moduleLinks)
            {
                moduleLinks.SetupModuleLinks(this);
            }

            pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().PassGameMaster(this);

            soundManager = pageManager.ListOfModulesInTask[0].GetComponent<SAMaster>();
            if (soundManager)
            {
                soundManager.gameMaster = this;
            }
            // This runs the VisibleWindow setter. Coming from Painting, it starts the wait that
            // lowers UIPanelBlocker once NewModuleLoaded sets LoadingPageComplete.
            VisibleWindow = VisibleWindows.Module;
        }
        else
        {
            // With no module list there is no first module to set the toolbar up from: moduleLogic
            // stays empty, the page is shown as it is and navigation is released.
            LoadingPageComplete = true;
            yield break;
        }
        NewModuleLoaded();

    }
    /// <summary>
    /// Any first-module type ordered after Modules.Contents in the Modules enum counts as a task,
    /// so that enum's order decides this split. Only tasks show the whiteboard toggle button's
    /// parent.
    /// </summary>
    public void NewModuleLoaded()
    {
        if (pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() > Modules.Contents)
        {
            isSceneATask = true;
            ToggleWhiteBoardbutton.parent.gameObject.SetActive(true);
        }
        else
        {
            isSceneATask = false;
            ToggleWhiteBoardbutton.parent.gameObject.SetActive(false);
        }

        InteractiveToolbarTasks();


        DisableOrEnableBackground();

        // Marks pop-ups unloaded so that the next open rebuilds their content for this page.
        SetPopUpCanvasesToUnloaded();


        // The coroutine runs up to its first yield now and continues on later frames.
        // LoadingPageComplete can therefore become true before it ends.
        StartCoroutine(whiteboardInteraction.ExecuteTasksForNewScene(isSceneATask));

        if (isSceneATask)
        {
            // Points the DraggableZoom on the canvas's first grandchild at the parent of the
            // scrollable draw area. This relies on moduleLinks being set for task pages.
            GameCanvas.transform.GetChild(0).GetChild(0).GetComponent<DraggableZoom>().contentContainerRect = moduleLinks.DrawAreaScrolable.transform.parent.GetComponent<RectTransform>();

            if (PaintingPanelBlockerPartA.activeInHierarchy)
            {
                PaintingPanelBlockerPartA.SetActive(false);
                PaintingPanelBlockerPartB.SetActive(false);
            }

            // Collapsed-tools offsets: module area 50, pop-up image 56, scroll bar 72. These are
            // the same values ToggleWhiteboardPanel sets when the tools are hidden.
            if (!isWhiteboardPanelVisible)
            {

                GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 50f);

                PopUpCanvasImage.offsetMin = new Vector2(PopUpCanvasImage.offsetMin.x, 56f);

                moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin = new Vector2(moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin.x, 72f);


            }
        }
        else
        {
            // Contents pages get the same collapsed offsets. Without a game canvas, the first
            // child of the scene's third root object is raised to 92.5 instead.
            if (moduleLogic[0].ReturnModuleType() == Modules.Contents)
            {
                if (!isWhiteboardPanelVisible)
                {
                    if (GameCanvas)
                    {
                        GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 50f);
                        GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin.x, 72f);
                    }
                    else
                    {
                        // This depends on root order in the page scene, because index 2 is taken
                        // as the layout root.
                        RectTransform layoutRect = pageManager.gameObject.scene.GetRootGameObjects()[2].transform.GetChild(0).GetComponent<RectTransform>();
                        layoutRect.offsetMin = new Vector2(layoutRect.offsetMin.x, 92.5f);

                    }


                }

            }

        }

        // Frees assets left by the unloaded page and forces a collection before navigation is
        // released.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        LoadingPageComplete = true;
    }
    /// <summary>
    /// Task pages show the background with its texture cleared. UnitIndex hides it, LessonIndex and
    /// Contents show it, and every other type leaves it as the previous page left it.
    /// </summary>
    void DisableOrEnableBackground()
    {
        if (isSceneATask)
        {
            BackgroundImage.enabled = true;
            BackgroundImage.texture = null;
        }
        else
        {
            switch (moduleLogic[0].ReturnModuleType())
            {
                case Modules.UnitIndex:
                    {
                        BackgroundImage.enabled = false;
                        break;
                    }
                case Modules.LessonIndex:
                    {
                        BackgroundImage.enabled = true;
                        break;
                    }
                case Modules.Contents:
                    {
                        BackgroundImage.enabled = true;
                        break;
                    }
                case Modules.ReviewIndex:
                case Modules.GrammarReference:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }
    }
    /// <summary>
    /// Entries whose canvas tests false are skipped and keep their loaded flag. Loaded entries also
    /// have their canvas and group disabled.
    /// </summary>
    void SetPopUpCanvasesToUnloaded()
    {
        for (int i = 0; i < isCanvasLoaded.Count; i++)
        {
            if (PopUpCanvases[i])
            {
                isCanvasLoaded[i] = false;
                PopUpCanvases[i].enabled = false;
                CanvasGroups[i].enabled = false;
            }
        }
    }


    public bool isSceneATask;
    public Canvas TimerCanvas;
    public GameObject homeButton;
    public GameObject goUpButton;
    public GameObject backButton;
    public GameObject nextButton;
    public GameObject resetButton;
    public GameObject checkButton;
    public GameObject showAllButton;
    public GameObject showMoreButton;
    public GameObject grammarReferenceButton;
    public GameObject timerButton;
    public Canvas GameCanvas;
    public TMP_Text UpwardsInfo;
    public void InteractiveToolbarTasks()
    {
        DisableOrEnableHomeButton();
        DisableOrEnableGoUpButton();
        DisableOrEnableNextButtonIfAtLastPage();
        DisableOrEnableBackButtonIfAtFirstPage();
        DissableOrEnableExcerciseControls();


        RenameUpwardsInfo();
    }
    /// <summary>
    /// Sets the go-up label from the first module: a task gives "Lesson Menu"; LessonIndex,
    /// ReviewIndex and GrammarReference give "Module Menu"; UnitIndex gives "Main Menu"; Contents
    /// gives "Contents". Any other type leaves the text unchanged.
    /// </summary>
    public void RenameUpwardsInfo()
    {
        if (isSceneATask)
        {
            UpwardsInfo.text = "Lesson Menu";
            return;
        }
        else
        {
            if (pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.LessonIndex
            || pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.ReviewIndex
            || pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.GrammarReference)
            {

                UpwardsInfo.text = "Module Menu";
                return;
            }
            else
            {
                if (pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.UnitIndex)
                {

                    UpwardsInfo.text = "Main Menu";
                    return;
                }
                else
                {
                    if (pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.Contents)
                    {

                        UpwardsInfo.text = "Contents";
                        return;
                    }

                }

            }


        }


    }
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    /// <summary>
    /// Show More is turned off when there are no images. Grammar Reference is turned off only when
    /// both the true and the false image lists are empty.
    /// </summary>
    void DissableOrEnable_ShowMore_GrammarReference_Video()
    {
        if (moduleLinks.ReturnShowMore_Image().Length == 0)
        {
            showMoreButton.GetComponent<IInteractiveButton>().TurnOffButton();
        }
        else
        {
            showMoreButton.GetComponent<IInteractiveButton>().TurnOnButton();
        }
        if (moduleLinks.ReturnGrammarReference_Image(true).Count == 0 && moduleLinks.ReturnGrammarReference_Image(false).Count == 0)
        {
            grammarReferenceButton.GetComponent<IInteractiveButton>().TurnOffButton();
        }
        else
        {
            grammarReferenceButton.GetComponent<IInteractiveButton>().TurnOnButton();
        }
    }
    /// <summary>
    /// On tasks, the check button is silently untoggled and disabled, and Show All is enabled if
    /// any module offers it. On other pages, the painting blocker is shown and all sockets are
    /// hidden.
    /// </summary>
    void DissableOrEnableExcerciseControls()
    {
        if (isSceneATask)
        {
            if (PaintingPanelBlocker.activeInHierarchy)
            {
                PaintingPanelBlocker.SetActive(false);
            }

            checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            DisableButton(checkButton);
            // The loop stops at the first module with Show All. Until then each module without it
            // disables the button again, and with no modules the button is left as it was.
            for (int i = 0; i < moduleLogic.Count; i++)
            {
                if (moduleLogic[i].hasShowAll())
                {
                    EnableButton(showAllButton);
                    break;
                }
                else
                {

                    DisableButton(showAllButton);
                }
            }
            DissableOrEnable_ShowMore_GrammarReference_Video();

            // Socket 0 inactive is taken to mean all sockets are hidden, so all of them are
            // reactivated.
            if (!InteractionSockets[0].activeInHierarchy)
            {
                for (int i = 0; i < InteractionSockets.Count; i++)
                {
                    InteractionSockets[i].SetActive(true);

                }
            }

        }
        else
        {
            if (!PaintingPanelBlocker.activeInHierarchy)
            {
                PaintingPanelBlocker.SetActive(true);
            }

            for (int i = 0; i < InteractionSockets.Count; i++)
            {
                InteractionSockets[i].SetActive(false);
            }
        }
    }
    public void NavigateHome()
    {
        if (LoadingPageComplete)
        {
            BookNavigation.isReviewMode = false;

            // Home is always the scene at build index 2, and review mode is switched off.
            LoadAndUnload(SceneUtility.GetScenePathByBuildIndex(2));
        }
    }
    public void GoUp()
    {
        if (LoadingPageComplete)
        {
            // BookNavigation maps the current page to a build index, which is turned into a scene
            // path before loading.
            int sceneIndex = BookNavigation.LoadGoUpScene();
            string newScene = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            LoadAndUnload(newScene);
        }
    }
    public void LoadNextScene()
    {
        if (LoadingPageComplete)
        {
            int sceneIndex = BookNavigation.GetNextScene();
            string newScene = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            LoadAndUnload(newScene);
        }
    }
    public void LoadPreviousScene()
    {
        if (LoadingPageComplete)
        {
            int sceneIndex = BookNavigation.GetPreviousScene();
            string newScene = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            LoadAndUnload(newScene);
        }
    }
    public void LoadTheOtherBookTypeScene()
    {
        if (LoadingPageComplete)
        {
            int sceneIndex = BookNavigation.GetTheOtherBookTypeScene();
            string newScene = SceneUtility.GetScenePathByBuildIndex(sceneIndex);
            LoadAndUnload(newScene);
        }

    }
    /// <summary>
    /// Unlike LoadSceneByPath, this does not test LoadingPageComplete itself. Each caller shown
    /// checks it first.
    /// </summary>
    void LoadAndUnload(string newScene)
    {

        LoadingPageComplete = false;

        StartCoroutine(SceneLoading_coroutine(newScene));

    }
    /// <summary>
    /// Flips the pressed pop-up's flag, then OpenPopUpPanel acts on the new value, then the others
    /// close. For example, pressing ID 3 while 0 is open shows Grammar Reference, sets
    /// VisibleWindow to GrammarReference, disables canvas 0 and untoggles InteractionButtons[6].
    /// </summary>
    public void ShowAndHidePopUpPanels(int buttonID)
    {
        whiteboardInteraction.ResetZoomPanel();
        isCanvasOpen[buttonID] = !isCanvasOpen[buttonID];
        OpenPopUpPanel(buttonID);
        CloseOtherPopUpPanels(buttonID);
    }
    /// <summary>
    /// Passing -1 matches no ID, so every open pop-up is closed.
    /// </summary>
    public void CloseOtherPopUpPanels(int buttonID)
    {
        for (int i = 0; i < PopUpCanvases.Count; i++)
        {
            if (isCanvasOpen[i] && buttonID != i)
            {
                PopUpCanvases[i].enabled = false;
                CanvasGroups[i].enabled = false;
                isCanvasOpen[i] = false;

                InteractionButtons[i + 6].GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    /// <summary>
    /// A loaded pop-up is shown or hidden according to its open flag. An unloaded one is activated,
    /// built for its ID and always shown, whatever its flag says.
    /// </summary>
    void OpenPopUpPanel(int buttonID)
    {

        //Check if task is already loaded in
        if (isCanvasLoaded[buttonID])
        {
            if (isCanvasOpen[buttonID])
            {
                PopUpCanvases[buttonID].enabled = true;
                CanvasGroups[buttonID].enabled = true;
                if (moduleLinks)
                {
                    moduleLinks.GameCanvasScrollBar.SetActive(false);
                }
                // For example, buttonID 0 gives ShowMore (1).
                VisibleWindow = (VisibleWindows)(buttonID + 1);//plus one because 0 is the module, the rest are windows of 1 and above
            }
            else
            {
                //If it is loaded and set to false hide it and display main canvas
                PopUpCanvases[buttonID].enabled = false;
                CanvasGroups[buttonID].enabled = false;

                VisibleWindow = VisibleWindows.Module;

                if (GameCanvas)
                {
                    GameCanvas.enabled = true;
                    // The game canvas scroll bar, on pages that have one, comes back only when the
                    // view is not zoomed.
                    if (moduleLinks && GetComponent<WhiteboardInteraction>().zoomStepCounter == 0)
                    {
                        moduleLinks.GameCanvasScrollBar.SetActive(true);
                    }

                }
                else
                {
                    // Without a game canvas, the closed pop-up is marked unloaded so that it is
                    // rebuilt next time, and socket 3 is hidden.
                    isCanvasLoaded[buttonID] = false;
                    InteractionSockets[3].SetActive(false);
                }
            }
        }
        else
        {

            PopUpCanvases[buttonID].gameObject.SetActive(true);
            switch (buttonID)
            {
                case 0://Show More

                    // Show More replaces the game canvas, which VisibleWindow re-enables when
                    // returning to Module.
                    GameCanvas.enabled = false;

                    PopUpCanvases[0].GetComponent<ShowMoreManager>().InstantiateCanvas();
                    break;
                case 2://Word List: the page's unit and lesson pick its word list
                    PopUpCanvases[2].GetComponent<WordListManager>().AttemptToLoadWordListTextAsset(pageManager);
                    break;
                case 3:
                    PopUpCanvases[3].GetComponent<GrammarReferenceManager>().InstantiateCanvas();
                    break;
                default:
                    break;
            }

            PopUpCanvases[buttonID].enabled = true;
            CanvasGroups[buttonID].enabled = true;
            isCanvasLoaded[buttonID] = true;

            VisibleWindow = (VisibleWindows)(buttonID + 1);//plus one because 0 is the module, the rest are windows of 1 and above
        }
    }
    /// <summary>
    /// Reloads the current page through the gated loader. The lines after it run in the same frame,
    /// once the coroutine reaches its first yield.
    /// </summary>
    public void Reset()
    {
        LoadSceneByPath(BookNavigation.LoadedModulePath);
        checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        CloseSecondaryWindows();
        VisibleWindow = VisibleWindows.Module;
    }
    void CloseSecondaryWindows()
    {
        CloseOtherPopUpPanels(-1);

        UnToggle();
    }
    /// <summary>
    /// Every module receives the check button's current toggle state. ShowAll passes playSound
    /// false when it reapplies a check.
    /// </summary>
    public void Check(bool playSound = true)
    {

        for (int i = 0; i < moduleLogic.Count; i++)
        {

            moduleLogic[i].Check(checkButton.GetComponent<IInteractiveButton>().isToggleOn(), playSound);
        }

    }
    /// <summary>
    /// With Show All on, modules show their answers and the check button is turned off. With it
    /// off, player selections come back, and the check is reapplied silently if its toggle is still
    /// on. Otherwise the check button is re-enabled when any module asks for it.
    /// </summary>
    public void ShowAll()
    {
        if (showAllButton.GetComponent<IInteractiveButton>().isToggleOn())
        {
            for (int i = 0; i < moduleLogic.Count; i++)
            {
                moduleLogic[i].ShowAll(true);
            }

            checkButton.GetComponent<IInteractiveButton>().TurnOffButton();

        }
        else
        {

            for (int i = 0; i < moduleLogic.Count; i++)
            {
                moduleLogic[i].ReInstatePlayerSelections();
            }

            if (checkButton.GetComponent<IInteractiveButton>().isToggleOn())
            {
                Check(false);
                checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                checkButton.GetComponent<MyUIToggle>().SillentyToggle();

            }
            else
            {

                for (int i = 0; i < moduleLogic.Count; i++)
                {
                    if (moduleLogic[i].ShouldCheckReActivate())
                    {
                        checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Home is disabled only on LSU pages.
    /// </summary>
    public void DisableOrEnableHomeButton()
    {
        if (pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType() == Modules.LSU)
        {
            DisableButton(homeButton);
        }
        else
        {
            EnableButton(homeButton);
        }
    }
    /// <summary>
    /// Go Up is disabled on LSU, UnitIndex and ReviewIndex pages. GrammarReference and Contents
    /// pages are also disabled when the helper counts exactly four '/' characters in the scene
    /// path.
    /// </summary>
    public void DisableOrEnableGoUpButton()
    {
        Modules moduleType = pageManager.ListOfModulesInTask[0].GetComponent<IInteractiveModuleLogic>().ReturnModuleType();
        if (moduleType == Modules.LSU || moduleType == Modules.UnitIndex || moduleType == Modules.ReviewIndex)
        {
            DisableButton(goUpButton);
        }
        else
        {

            if (moduleType == Modules.GrammarReference || moduleType == Modules.Contents)
            {

                if (MyGameUtilities.CountCharsInPath(pageManager.gameObject.scene.path, '/') == 4)
                {
                    DisableButton(goUpButton);
                }
                else
                {
                    EnableButton(goUpButton);
                }
            }
            else
            {
                EnableButton(goUpButton);
            }
        }
    }
    /// <summary>
    /// Four cases depend on whether the timer canvas is enabled and the timer is running. A running
    /// timer animates its clock and slides the button: to x -106.5 with the socket widened to 406,
    /// or back to x 0 with width 202.5. A stopped timer just hides or shows the canvas and its
    /// raycast blocking.
    /// </summary>
    public void ToggleTimer()
    {
        if (TimerCanvas.enabled)
        {
            if (TimerCanvas.GetComponent<Timer>().isTimerOn)
            {
                TimerCanvas.GetComponent<Timer>().AnimateClockToToolBar();
                LeanTween.moveLocalX(timerButton, -106.5f, 1f);
                LeanTween.value(timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 406, 0.3f).setOnUpdate(ResizeSocket);
            }
            else
            {
                TimerCanvas.enabled = false;
                TimerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
            }

        }
        else
        {
            if (TimerCanvas.GetComponent<Timer>().isTimerOn)
            {
                TimerCanvas.GetComponent<Timer>().AnimateClockToTimerPanel();
                LeanTween.moveLocalX(timerButton, 0, 0.3f);
                LeanTween.value(timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 202.5f, 0.3f).setOnUpdate(ResizeSocket);
            }
            else
            {
                TimerCanvas.enabled = true;
                TimerCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }

        }
    }
    /// <summary>
    /// Callback for the width tweens in ToggleTimer. The height stays fixed at 158.
    /// </summary>
    public void ResizeSocket(float width)
    {
        timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 158);
    }
    void DisableOrEnableNextButtonIfAtLastPage()
    {
        // A result of -1 marks the last page, so Next is disabled there.
        if (BookNavigation.GetNextScene() == -1)
        {
            DisableButton(nextButton);
        }
        else
        {
            EnableButton(nextButton);
        }
    }
    void DisableOrEnableBackButtonIfAtFirstPage()
    {
        // A result of -1 marks the first page, so Back is disabled there.
        if (BookNavigation.GetPreviousScene() == -1)
        {
            DisableButton(backButton);
        }
        else
        {
            EnableButton(backButton);
        }
    }
    /// <summary>
    /// The object is activated first. Both this and EnableButton leave the button visible and
    /// differ only in the on or off state they set.
    /// </summary>
    public void DisableButton(GameObject Button)
    {
        if (!Button.activeInHierarchy)
        {
            Button.SetActive(true);
        }

        Button.transform.GetComponent<IInteractiveButton>().TurnOffButton();
    }
    public void EnableButton(GameObject Button)
    {

        if (!Button.activeInHierarchy)
        {
            Button.SetActive(true);
        }
        Button.transform.GetComponent<IInteractiveButton>().TurnOnButton();

    }
    /// <summary>
    /// Only the check button type is handled, and any other value does nothing.
    /// </summary>
    public void SwitchButtonState(UIButton ButtonType)
    {

        if (ButtonType == UIButton.Check)
        {
            checkButton.GetComponent<IInteractiveButton>().ActivateOrDeactivateButton();
        }
    }

    /// <summary>
    /// Silently untoggles any pop-up toggle that is on, from index 6 up, then turns the check
    /// button off.
    /// </summary>
    public void UnToggle()
    {
        for (int i = 6; i < InteractionButtons.Count; i++)
        {
            if (InteractionButtons[i].GetComponent<IInteractiveButton>().isToggleOn())
            {
                InteractionButtons[i].GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
        checkButton.GetComponent<MyUIToggle>().TurnOffButton();
    }
    public void ChangeToGrab()
    {
    }
    public void ChangeToGrabbed()
    {
        Cursor.SetCursor(grabbedCursor, hotSpot, CursorMode.Auto);
    }

    /// <summary>
    /// Lowers UIPanelBlocker at once if no load is running. Otherwise it checks once per frame
    /// until LoadingPageComplete is true.
    /// </summary>
    public IEnumerator WaitForSceneToBeReady()
    {

        if (!LoadingPageComplete)
        {

            while (!LoadingPageComplete)
            {

                yield return (null);
            }


            UIPanelBlocker.SetActive(false);
        }
        else
        {
            UIPanelBlocker.SetActive(false);
        }

    }
    /// <summary>
    /// Reassigned on each load from the first module's SAMaster, which is then given this game
    /// master.
    /// </summary>
    public SAMaster soundManager;
    public Texture2D handCursor;
    public Texture2D grabCursor;
    public Texture2D grabbedCursor;
    public SceneTransition sceneTransition;
    public RawImage BackgroundImage;
    public Texture BackgroundBlue;
    public Texture BackGroundGreen;
    public AudioSource audioSource;

    private WhiteboardInteraction whiteboardInteraction;
    /// <summary>
    /// Raised when VisibleWindow enters Painting, and lowered by WaitForSceneToBeReady on return to
    /// Module.
    /// </summary>
    public GameObject UIPanelBlocker;


    /// <summary>
    /// Shown on non-task pages and behind the ShowMore and GrammarReference windows, and hidden on
    /// task pages and in Module view.
    /// </summary>
    public GameObject PaintingPanelBlocker;
    public GameObject PaintingPanelBlockerPartA;
    public GameObject PaintingPanelBlockerPartB;

    public bool isWhiteboardPanelVisible = false;
    public RectTransform whiteBoardPanelRect;
    public RectTransform uiInteractionGroupRect;
    public RectTransform PopUpCanvasImage;
    public RectTransform ToggleWhiteBoardbutton;
    /// <summary>
    /// Flips the tools panel, its label and its arrow, and moves the panel and the interaction
    /// group. Shown tools push the pop-up image to 132.9, the module area to 124.5 and the scroll
    /// bar or second child to 149.5. Hidden tools restore 56, 50 and 72.
    /// </summary>
    public void ToggleWhiteboardPanel()
    {
        isWhiteboardPanelVisible = !isWhiteboardPanelVisible;
        if (isWhiteboardPanelVisible)
        {
            ToggleWhiteBoardbutton.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Hide Tools";
            ToggleWhiteBoardbutton.GetChild(1).eulerAngles = Vector3.forward * 180;

            whiteBoardPanelRect.anchoredPosition = Vector2.zero;
            uiInteractionGroupRect.anchoredPosition = Vector2.up * 66.65967f;

            PopUpCanvasImage.offsetMin = new Vector2(PopUpCanvasImage.offsetMin.x, 132.9f);
            if (GameCanvas != null)//regular scene manager
            {
                if (isSceneATask)
                {
                    moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin = new Vector2(moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin.x, 149.5f);

                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 124.5f);

                }
                else
                {

                    if (moduleLogic[0].ReturnModuleType() == Modules.Contents)
                    {
                        GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 124.5f);
                        GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin.x, 149.5f);
                    }
                }

            }

        }
        else
        {
            ToggleWhiteBoardbutton.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = "Show Tools";
            ToggleWhiteBoardbutton.GetChild(1).eulerAngles = Vector3.zero;

            whiteBoardPanelRect.anchoredPosition = Vector2.down * 100;
            uiInteractionGroupRect.anchoredPosition = Vector2.down * 11;

            PopUpCanvasImage.offsetMin = new Vector2(PopUpCanvasImage.offsetMin.x, 56f);
            if (GameCanvas != null)
            {
                if (isSceneATask)
                {
                    moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin = new Vector2(moduleLinks.GameCanvasScrollBar.GetComponent<RectTransform>().offsetMin.x, 72f);

                    GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 50f);

                }
                else
                {
                    if (moduleLogic[0].ReturnModuleType() == Modules.Contents)
                    {
                        GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(0).GetComponent<RectTransform>().offsetMin.x, 50f);
                        // The second child's offset is set only when the canvas has one.
                        if (GameCanvas.transform.childCount > 1)
                        {
                            GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin = new Vector2(GameCanvas.transform.GetChild(1).GetComponent<RectTransform>().offsetMin.x, 72f);
                        }
                    }
                }


            }
            else//for the scene manager
            {
                // This guard covers an empty module list from a page that has no game canvas.
                if (moduleLogic.Count > 0 && moduleLogic[0].ReturnModuleType() == Modules.Contents)
                {
                    // Same root-order layout rule as in NewModuleLoaded, with index 2 as the
                    // layout root and 92.5 as the bottom offset.
                    RectTransform layoutRect = pageManager.gameObject.scene.GetRootGameObjects()[2].transform.GetChild(0).GetComponent<RectTransform>();
                    layoutRect.offsetMin = new Vector2(layoutRect.offsetMin.x, 92.5f);

                }
            }
        }
    }
}
