/// <summary>
/// The buttons of the main menu; MenuBttns.BtnType picks one.
/// </summary>
public enum Btn
{
    Home,
    Play,
    Setting,
    Shop,
    Credits,
    Exit
}
