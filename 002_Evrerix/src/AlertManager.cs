using UnityEngine;

/// <summary>
/// The alert window of the game (TipMessageAlert), built once from Resources/UI/Alert/TipMessageAlert on the
/// alert layer.
/// </summary>
public class AlertManager
{
    public const string ViewPath = "UI/Alert/TipMessageAlert";
    private TipMessageAlert alert;

    public TipMessageAlert Alert
    {
        get
        {
            if (alert == null)
            {
                alert = WindowLayer.Builder<TipMessageAlert>(ViewPath, WindowLayerDefinition.Alert);
                GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Alert), alert.gameObject);
                alert.Initialize();
            }
            return alert;
        }
    }

    /// <summary>Destroys the alert; the next use builds it again.</summary>
    public void CloseAllAlertPanel()
    {
        if (alert == null)
            return;
        alert.Dispose();
        Object.Destroy(alert.gameObject);
        alert = null;
    }
}
