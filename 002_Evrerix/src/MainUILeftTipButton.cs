/// <summary>
/// The tip buttons at the left of the main screen; like the main buttons, each opens the window it
/// is named after.
/// </summary>
public class MainUILeftTipButton : MainUIButton
{
}
