/// <summary>
/// Declares two contracts: one plays a scene's enter and exit animations and reports the enter
/// animation's length, the other sets up a module.
/// </summary>
public interface ITransitionAnimation
{
    void ExecuteSceneTransitionAnimationEnter();
    void ExecuteSceneTransitionAnimationExit();
    float ReturnLengthOfEnterAnimation();
}

public interface IModules
{
    void Setup(bool isAutoCreation);
}
