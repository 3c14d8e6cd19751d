/// <summary>
/// Module types. Every value after Contents is a task page (GameMaster), so the order matters.
/// </summary>
public enum Modules { NoneSelected, MainMenu, UnitIndex, LessonIndex, ReviewIndex, GrammarReference, LSU, Contents,
    StaticDisplay, WarmUp, Circle, CrossOff, Match, Write, DragAndDrop, DragAndDropTable }

public enum UIButton { Check }

public enum WindowState { Closed, Opening, Opened, Closing }

public enum IWBSettings { DragAndDropisTapTap, WhiteboardMenuMinimized, ScrollSpeed }

/// <summary>
/// Whiteboard tool numbers of WhiteboardInteraction.DrawButtonPressed; also the index into its whiteBoardButtons.
/// </summary>
public enum WhiteboardCursors { mouse = 0, pen = 1, marker = 2, text = 3, eraser = 4, magnifier = 5, hide = 6, peek = 7 }

public enum DrawTypes { Pen, HighlightMarker, Erasor }

public enum ComponentAlignment { OneColumn, OneRow, TwoTwo }

public enum CursorState { }
