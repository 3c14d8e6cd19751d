/// <summary>
/// What GameMaster asks of every module on a page (the *Logic components).
/// </summary>
public interface IInteractiveModuleLogic
{
    bool Check(bool isCheckPressed, bool playSound);
    bool hasShowAll();
    void ShowAll(bool isShowAllPressed);
    void ReInstatePlayerSelections();
    bool ShouldCheckReActivate();
    Modules ReturnModuleType();
    void PassGameMaster(GameMaster theGameMaster);
    void TasksToStopWhenSceneUnloads();
    void SecondarySoundWantsMainTrackToPause();
}
