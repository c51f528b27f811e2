/// <summary>
/// The strategos equipment suit window; a suit item that lacks a piece opens where to get it.
/// </summary>
public class StrategosEquipSuitPanel : JallavanDialogBase
{
    public void ShowOutputGotoPanel(int modelId, string count)
    {
        OutputGotoPanel panel = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, this, false) as OutputGotoPanel;
        panel.ShowPanel(modelId, count);
    }
}
