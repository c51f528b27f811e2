using System;
using UnityEngine;

/// <summary>
/// The exchange window's part that knows its kind: it hands the gift boxes their kind and their answers, and
/// while it is open the server's boxes of a banana exchange (the exchange's answer, or the system's) give the
/// three boxes their outputs.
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
        if (exchangeType == ExchangeType.Banana)
        {
            Messenger.AddListenerProtocol(C2055_GC_CONVERT_BANANA.CmdKey.ToString(), GC_CONVERT_BANANA);
            Messenger.AddListenerProtocol(C2055_GC_CONVERT_BANANA_SYSTEM.CmdKey.ToString(), GC_CONVERT_BANANA_SYSTEM);
        }
    }

    private void GC_CONVERT_BANANA(object val)
    {
        C2055_GC_CONVERT_BANANA msg = (C2055_GC_CONVERT_BANANA)val;
        if (ErrorInfo.Refused(msg.status))
            return;
        ShowBoxes(msg.outputList);
    }

    private void GC_CONVERT_BANANA_SYSTEM(object val)
    {
        ShowBoxes(((C2055_GC_CONVERT_BANANA_SYSTEM)val).outputList);
    }

    private void ShowBoxes(listOutput[] outputs)
    {
        giftPanel.ShowBox(Array.ConvertAll(outputs, o => o.outputId));
    }

    public void removeEventListener()
    {
        Messenger.RemoveListenerProtocol(C2055_GC_CONVERT_BANANA.CmdKey.ToString(), GC_CONVERT_BANANA);
        Messenger.RemoveListenerProtocol(C2055_GC_CONVERT_BANANA_SYSTEM.CmdKey.ToString(), GC_CONVERT_BANANA_SYSTEM);
        if (giftPanel != null)
            giftPanel.RemoveListener();
        giftPanel = null;
    }
}
