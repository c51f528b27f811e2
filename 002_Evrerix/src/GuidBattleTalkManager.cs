/*
 * Speech bubble for a battle guide that sizes itself to its text and hides while the provision
 * value broadcast by UPDATE_PROVESION is below its own threshold. On destroy it tells its owner
 * through DestroyAction and drops its listener.
 */
using System;
using Civil.Modules.Battle.Mng;
using DestMath;
using UnityEngine;

public class GuidBattleTalkManager : MonoBehaviour
{

    private UILabel labelTalk;
    private UISprite spriteTalk;
    public Action<GuidBattleTalkManager> DestroyAction;
    public int cardId;
    public int provision;
    private void Awake()
    {
        labelTalk = transform.FindChild("Sprite_Talk/Label_Talk").GetComponent<UILabel>();
        spriteTalk = transform.FindChild("Sprite_Talk").GetComponent<UISprite>();
        // Paired with RemoveListener in OnDestroy so a destroyed bubble is not called back.
        Messenger.AddListener(BattleEvent.UPDATE_PROVESION.ToString(), UpdateProvision); 
    }
    private void OnDestroy()
    {
        if (DestroyAction != null)
        {
            DestroyAction(this);
        }
        Messenger.RemoveListener(BattleEvent.UPDATE_PROVESION.ToString(), UpdateProvision);
    }

    public void Show(String p)
    {
        labelTalk.text = p;
        // Adds 50 units of padding, then raises the bubble by half its height.
        spriteTalk.height = labelTalk.height + 50;
        spriteTalk.transform.localPosition = new Vector3(spriteTalk.transform.localPosition.x, spriteTalk.height / 2f, spriteTalk.transform.localPosition.z);
    }
    private void UpdateProvision(object lastProveison,object updateProvesion)
    {
        // Visible once the first argument reaches the threshold: with provision 5, the bubble
        // hides at 4 and shows at 5.
        gameObject.SetActive((int)lastProveison >= provision);
    }
}
