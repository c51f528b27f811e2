/*
 * Singleton that keeps at most one general guide bubble (type 1) and one card guide bubble (type
 * 2), spawning each from a prefab and filling its text from the guid_battle_talk table. Initialize
 * subscribes to skill casts, which remove the general bubble, and Destroy unsubscribes. A bubble's
 * DestroyAction clears whichever slot holds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideBattleTalkController : SingletonMono<GuideBattleTalkController>
{
    private const string GUIDE_BATTLE_TALK_PREFAB = "Prefabs/Battle/GuideBattleTalk";
    private GuidBattleTalkManager general;
    private GuidBattleTalkManager card;
    public const int GENERAL_GUIDE = 1;
    public const int CRAD_GUIDE = 2;
    public override void Destroy()
    {
        base.Destroy();
        Messenger.RemoveListener<int>(SkillEvent.CAST_SKILL.ToString(), UseSkill);
    }

    public override void Initialize()
    {
        Messenger.AddListener<int>(SkillEvent.CAST_SKILL.ToString(), UseSkill);
    }

    public bool AddBattlTalk(Transform parent,C2004_GC_BATTLE_TIP data, int provision)
    {
        // Returns false, creating nothing, when that slot is taken or the type matches neither
        // constant.
        switch (data.type)
        {
            case GENERAL_GUIDE:
                if (general != null)
                {
                    return false;   
                }
                break;
            case CRAD_GUIDE:
                if (card != null)
                {
                    return false;
                }
                break;
            default:
                return false;
        }
        GameObject go = ResourceLoader.Instantiate(GUIDE_BATTLE_TALK_PREFAB);
        GuidBattleTalkManager item = go.GetComponent<GuidBattleTalkManager>();
        if (item == null)
        {
            item = go.AddComponent<GuidBattleTalkManager>();
            // The slot-clearing callback is attached only on this branch, when the prefab lacked
            // the component.
            item.DestroyAction += DestroyAction;
        }
        item.provision = provision;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        if (data.type == GENERAL_GUIDE)
        {
            general = item;
            go.transform.localScale = Vector3.one;
        }
        else if(data.type == CRAD_GUIDE)
        {
            // Card bubbles are drawn at twice the size.
            go.transform.localScale = Vector3.one * 2;
            card = item;
        }
        
        item.Show(getTalkStr(data.tipId));
        
        return true;
    }
    private String getTalkStr(int id)
    {
        Dictionary<int, object> dataMap =(Dictionary<int, object>) DATA.GetItemsByFilename("guid_battle_talk");
        if (dataMap != null && dataMap.ContainsKey(id))
        {
           Guid_battle_talkData data  = (Guid_battle_talkData)dataMap[id];
            return data.talk;
        }
        // A missing id yields readable text instead, e.g. "can not find tipId 7".
        return "can not find tipId " + id;
    }
    private void UseSkill(int skillId) 
    {
        // Any skill cast removes the general bubble; the card bubble stays.
        if (general != null)
        {
            GameObject.Destroy(general.gameObject);
            general = null;
        }
    }
    private void DestroyAction(GuidBattleTalkManager battleTalk)
    {
        // Compared by reference so only the slot holding this bubble is cleared.
        if (battleTalk == card)
        {
            card = null;
        } 
        else if(battleTalk == general)
        {
            general = null;
        }
    }
}
