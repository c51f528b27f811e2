/*
 * Shows or hides the bag's SpriteHint child on each "bagTip" message, from GetItemTip(-1) on the
 * item data manager; the hint starts hidden.
 */
using UnityEngine;

/// <summary>
/// 背包红点提醒
/// </summary>
public class BagTip : MonoBehaviour
{

    GameObject tipGo;

    void Start () {
        tipGo = transform.FindChild("SpriteHint").gameObject;
        tipGo.SetActive(false);

        Messenger.AddListener("bagTip", onBagTip);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("bagTip", onBagTip);
    }

    void onBagTip()
    {
        bool isTip = GlobalData.ItemDataMng.GetItemTip(-1);
        tipGo.SetActive(isTip);
    }
}
