using UnityEngine;


public class BananaExchangePanel : JallavanDialogBase {

    private ExchangePanel exchangePanel;
    private GameObject bananaExpanelObj;

    /// <summary>The dialog's exchange is the banana one; its gift boxes listen once the exchange starts.</summary>
    protected override void Initialize()
    {
        base.Initialize();
        exchangePanel = gameObject.AddMissingComponent<ExchangePanel>();
        exchangePanel.exchangeType = ExchangePanel.ExchangeType.Banana;
    }

    protected override void Dispose()
    {
        base.Dispose();
        // Releases the exchange listeners when the dialog is disposed.
        exchangePanel.removeEventListener();
    }
}
