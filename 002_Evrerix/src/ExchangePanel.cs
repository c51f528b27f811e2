using UnityEngine;

/// <summary>
/// The exchange of bananas, farm deeds or jewels for gift boxes: hands itself to the gift panel
/// under it, which listens for the answers of the exchange of <see cref="exchangeType"/>.
/// </summary>
public class ExchangePanel : MonoBehaviour
{
    public enum ExchangeType { Banana, Farm, Steal }

    public ExchangeType exchangeType;
    private ExchangeGiftPanel giftPanel;

    void Start()
    {
        giftPanel = GetComponentInChildren<ExchangeGiftPanel>();
        if (giftPanel == null)
            return;
        giftPanel.SetExchangeModule(this);
        giftPanel.AddListener();
    }

    public void removeEventListener()
    {
        if (giftPanel != null)
            giftPanel.RemoveListener();
        giftPanel = null;
    }
}
