using System;

/// <summary>
/// A task page holding one drag-and-drop module of a given kind (gap-fill, pairs or table) with no
/// items, on the module links every task page has; GameMaster loads it from page 5 with Next.
/// </summary>
public static class SettingsPages
{
    public static void StartOn(Type kind) =>
        TickWriteSoundPages.Open<IInteractiveModuleLogic>(() => PageScenes.Task("DragAndDrop", false, out _, kind));
}
