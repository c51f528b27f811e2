using UnityEngine;


public class BananaExchangePanel : JallavanDialogBase {

    private ExchangePanel exchangePanel;
    private GameObject bananaExpanelObj;

    protected override void Dispose()
    {
        base.Dispose();
        // Releases the exchange listeners when the dialog is disposed.
        exchangePanel.removeEventListener();
    }
}
