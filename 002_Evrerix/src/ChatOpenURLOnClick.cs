/*
 * Handles presses and clicks on links embedded in a chat label, where the link text is made of
 * fields separated by underscores. Holding a link whose second field is 2 or 3 shows an award
 * tooltip for an item or a card, and releasing hides it. Clicking sends a player id through
 * ChatEvent.ACTION_URL_OPEN, which ChatPanel listens for to open its player popup.
 */
using System;
using Yd.View.Base;
using Yd.Controller.Event;
using Yd.Controller.Service;
using Data;
using UnityEngine;

public class ChatOpenURLOnClick : MonoBehaviour
{
    GameObject go;

    void OnPress(bool isPress)
    {
        if (isPress)
        {
            UILabel label = GetComponent<UILabel>();
            if (label != null)
            {
                go = label.gameObject;
                // The link text under the touch point, or empty when the touch is not on a link.
                string url = label.GetUrlAtPosition(UICamera.lastHit.point);
                if (!string.IsNullOrEmpty(url))
                {
                    string[] tt = url.Split('_');   //_是关键字用于分隔
                    if (tt.Length >= 2)
                    {
                        int type = int.Parse(tt[1]);
                        switch (type)
                        {
                            // Format id_2: the first field is the item id.
                            case 2:         //物品
                            {
                                int itemId = int.Parse(tt[0]);
                                AwardVo awardVo = Util.Instance.PackageItemAward(itemId);
                                Messenger.Broadcast<AwardVo>(AwardEvent.AWARDALERT.ToString(), awardVo);
                                break;
                            }
                            // Format id_3_quality: the third field is read as the card quality, so
                            // these links need three fields.
                            case 3:         //卡片
                            {
                                int cardId = int.Parse(tt[0]);
                                int quality = int.Parse(tt[2]);
                                AwardVo awardVo = Util.Instance.PackageCardAward(cardId, (byte)quality, "1");
                                Messenger.Broadcast<AwardVo>(AwardEvent.AWARDALERT.ToString(), awardVo);
                                break;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Releasing always hides the award tooltip, whether or not one was shown.
            Messenger.Broadcast(AwardEvent.HIDE.ToString());
        }
    }

    void OnClick()
    {
        Debug.Log("Click URL!");
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            go = label.gameObject;
            string url = label.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(url))
            {
                // Outside the system channel the whole link is a player id. In the system channel
                // the link is id_type, and only type 1 is handled.
                if (GlobalData.Chatvo.CurrentChannelType != ChannelType.SYSTEM)
                {
                    long id = long.Parse(url);
                    Messenger.Broadcast<long>(ChatEvent.ACTION_URL_OPEN.ToString(), id);
                }
                else
                {
                    string[] tt = url.Split('_');   //_是关键字用于分隔
                    int index = int.Parse(tt[1]);
                    switch (index)
                    {
                        case 1:     //系统提示，打开背包
                            long id = long.Parse(tt[0]);
                            Messenger.Broadcast<long>(ChatEvent.ACTION_URL_OPEN.ToString(), id);

                            break;
                    }
                }
            }
        }
    }
}
