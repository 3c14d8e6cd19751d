/// <summary>
/// The toolbar buttons (MyUIButton, MyUIToggle, MyUIAVButton) as GameMaster drives them.
/// </summary>
public interface IInteractiveButton
{
    bool isActive();
    bool isToggleOn();
    void TurnOnButton();
    void TurnOffButton();
    void ActivateOrDeactivateButton();
    void Complain();
}
