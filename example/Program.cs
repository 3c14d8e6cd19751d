using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, as a Unity player does it: the build list (paths laid out as BookNavigation
/// expects, depth counted in '/'), build index 0 loaded at start, frames run.
/// </summary>
public static class BookHost
{
    public static readonly string[] Paths =
    {
        "Assets/Scenes/Toolbar.unity",
        "Assets/Scenes/Loader.unity",
        "Assets/Scenes/Book/Coursebook/Coursebook.unity",
        "Assets/Scenes/Book/Coursebook/Lessons 1-3.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 1.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 2.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Review A.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 3.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 2/Review B.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Page 2.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Review-1/Part 1.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Review.unity",
        // The other book's twins (Coursebook and Workbook swapped) of the pages above that have none,
        // after them so that their build indices stay.
        "Assets/Scenes/Book/Workbook/Workbook.unity",
        "Assets/Scenes/Book/Workbook/Lessons 1-3.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Page 1.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Review A.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Page 3.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 2/Review B.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Review.unity",
    };

    /// <summary>Each path with the builder of its scene; the toolbar's loader opens startIndex.</summary>
    public static (string, Action)[] Scenes(int startIndex)
    {
        var ex = PageScenes.Exercise;
        Action home = PageScenes.Home, contents = () => PageScenes.Contents(("Unit 1", 4)),
            lessons = () => PageScenes.LessonIndex(("Page 1", 5), ("Page 2", 6), ("Review A", 7), ("Page 3", 8)),
            grammar = PageScenes.GrammarReference, task = () => PageScenes.Circle(false, ex), review = () => PageScenes.Circle(true, ex);
        Action[] builders =
        {
            () => ToolbarScene.Build(startIndex), () => { },
            home, contents, lessons, grammar, task, review, task, review, task, review, review,
            home, contents, lessons, grammar, review, task, review, review,
        };
        var scenes = new (string, Action)[Paths.Length];
        for (int i = 0; i < Paths.Length; i++) scenes[i] = (Paths[i], builders[i]);
        return scenes;
    }

    public static GameMaster GameMaster => GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();

    /// <summary>A fresh player: resets the world and the static state, loads build index 0 and runs
    /// frames until its loader has opened the page at startIndex (the home page by default).</summary>
    public static void Start(int startIndex = 2) => Start(Scenes(startIndex));

    /// <summary>The same start with a build list of the caller's (e.g. a page's builder replaced).</summary>
    public static void Start((string, Action)[] scenes)
    {
        Engine.Reset();
        BookNavigation.LoadedModulePath = null;
        BookNavigation.isReviewMode = false;
        Engine.SetBuildScenes(scenes);
        Engine.LoadFirstScene();
        for (int i = 0; i < 600 && UnityEngine.Object.FindObjectOfType<UI_InitialLoad>() != null; i++) Engine.Step();
        Engine.Run(0.5f);
    }

    /// <summary>The learner's press (pointer down, up, click) on a button or link, then frames until
    /// GameMaster has finished any page load it started and the transition has faded out.</summary>
    public static void Press(GameObject target)
    {
        Engine.Press(target);
        Settle();
    }

    public static void Settle()
    {
        for (int i = 0; i < 600 && !GameMaster.LoadingPageComplete; i++) Engine.Step();
        Engine.Run(1f);
    }
}

/// <summary>The start: the player opens the book, then a learner goes to a task page, answers and
/// checks, and the run prints what the project's code did.</summary>
public static class Program
{
    public static void Main()
    {
        BookHost.Start();
        Report("Started (toolbar as its scene holds it)");

        BookHost.Press(GameObject.Find("Unit 1"));
        Report("Pressed \"Unit 1\" on the main menu");
        BookHost.Press(GameObject.Find("Page 1"));
        Report("Pressed \"Page 1\" in the lesson menu");
        var gm = BookHost.GameMaster;
        BookHost.Press(gm.nextButton);
        Report("Pressed Next");

        var circle = (CircleLogic)gm.moduleLogic[0];
        var first = circle.circleComponents[0].Slots[1];   // "goes": right
        var second = circle.circleComponents[1].Slots[1];  // "plays": wrong
        Engine.Press(first.gameObject);
        Engine.Press(second.gameObject);
        Engine.Run(0.5f);
        Console.WriteLine($"Circled \"{first.name}\" and \"{second.name}\": check button {State(gm.checkButton)}");
        BookHost.Press(gm.checkButton);
        Console.WriteLine("Pressed Check:");
        foreach (var row in circle.circleComponents)
            Console.WriteLine($"  {row.name,-32} {string.Join("  ", row.Slots.ConvertAll(Slot))}  -> {row.soloCheckButton.myImage.sprite.name}");
        Console.WriteLine($"  sounds played: {string.Join(", ", circle.audioSource.playedOneShots.ConvertAll(c => c.name))}");

        BookHost.Press(gm.homeButton);
        Report("Pressed Home");
        Console.WriteLine(Engine.Exceptions.Count == 0 ? "No exceptions." : $"{Engine.Exceptions.Count} exception(s).");
    }

    static string State(GameObject button) => button.GetComponent<IInteractiveButton>().isActive() ? "on" : "off";

    static string Slot(CircleTheWord word)
    {
        var c = word.GetComponent<Image>().color;
        string look = c == Color.clear ? "plain" : c == Color.red ? "red" : c.g > 0.7f ? "green" : "blue";
        return $"{word.name}{(word.isSelected ? "*" : "")}:{look}";
    }

    static void Report(string step)
    {
        var gm = BookHost.GameMaster;
        var loaded = new List<string>();
        for (int i = 1; i < BookHost.Paths.Length; i++)
            if (SceneManager.GetSceneByPath(BookHost.Paths[i]).isLoaded) loaded.Add(i.ToString());
        Console.WriteLine($"{step}:");
        Console.WriteLine($"  page {BookNavigation.LoadedModulePath} (scenes loaded, by build index: {string.Join(", ", loaded)})");
        Console.WriteLine($"  toolbar: home {State(gm.homeButton)}, go up {State(gm.goUpButton)}, back {State(gm.backButton)}, " +
            $"next {State(gm.nextButton)}, exercise controls {(gm.InteractionSockets[0].activeSelf ? "shown" : "hidden")}, " +
            $"whiteboard toggle {(gm.ToggleWhiteBoardbutton.parent.gameObject.activeSelf ? "shown" : "hidden")}, UpwardsInfo \"{gm.UpwardsInfo.text}\"");
    }
}
