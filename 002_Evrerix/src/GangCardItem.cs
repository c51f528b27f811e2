/*
 * Shows one card in a gang troop picker with its frame, icon, provision number and stars. On
 * click, it refuses a card whose model id is already among the gang mercenaries; otherwise, after
 * confirmation, it sends a hold request for the stored slot index and hides the picker.
 */
using UnityEngine;
using Civil.Data.Card;
using Common.Data;
using System.Collections.Generic;
using Civil.Const;

public class GangCardItem : MonoBehaviour
{
    private UISprite Sprite_kuang;
    private UISprite Sprite_iocn;
    private UILabel Label_num;


    private UISprite[] sprite_start;
    private Transform trans_startsParent;

    public CardVO cardVo;
    public GangPanel_AddTroop allTroopPanel;
    private int idex;

    private void Awake()
    {
        Sprite_kuang = transform.Find("Sprite_kuang").GetComponent<UISprite>();
        Sprite_iocn = transform.Find("Sprite_iocn").GetComponent<UISprite>();
        Label_num = transform.Find("Label_num").GetComponent<UILabel>();
        
        trans_startsParent = transform.Find("Stars");
        sprite_start = new UISprite[5];
        for (int i = 0, imax = sprite_start.Length; i < imax; i++)
        {
            // Star children are 0-based, Star0 to Star4.
            sprite_start[i] = trans_startsParent.Find("Star" + i).GetComponent<UISprite>();
        }

        // Assigning with = replaces any earlier click handler on this object.
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        if(IsCardId(cardVo.CardModelId))
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_defend_hint"));
        }
        else
        {
            // The delegate reads idex and cardVo when the confirm button fires, not when the
            // dialog opens.
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("gang_defend_title"), delegate {
                GangModel.Instance.CG_GANG_HOLD_MERCENARY(idex, cardVo.CardModelId);
                allTroopPanel.Hide();
            });
        }
        
    }

    private bool IsCardId(int id)
    {
        Dictionary<int, CardVO> cards = GlobalData.GangDataMng.GetGangMyMercenaryDictionary;
        foreach(KeyValuePair<int,CardVO> kvp in cards)
        {
            // Matches on CardModelId across the dictionary's values; the keys are not compared.
            if (kvp.Value.CardModelId == id) return true;
        }
        return false;
    }

    public void UpdateInfo(CardVO data,int index)
    {
        // The index is stored even when data is null, in which case the previous card stays.
        idex = index;
        if (null == data)
            return;
        cardVo = data;
        if (cardVo.CardModelId == 0)
        {
            // A zero model id is filled from FixedData.CardId, which changes the passed CardVO
            // itself.
            cardVo.CardModelId = cardVo.FixedData.CardId;
        }
        
        bool isJob = cardVo.FixedData.CardType == CardDataType.Job;
        AtlasType typeAtlas = isJob ? AtlasType.Job : AtlasType.Mercenary;
        SpriteProxy.SetSpriteProxy(Sprite_iocn, typeAtlas);
        Sprite_kuang.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(cardVo.CardQuality);
        Sprite_iocn.spriteName = cardVo.FixedData.CardId.ToString();
        Label_num.text = cardVo.FixedData.Provision.ToString();
        UpdateStarts(cardVo.CardStar);
    }

    /// <summary>
    /// 更新头像下的星星数量
    /// </summary>
    /// <param name="starNum"></param>
    private void UpdateStarts(int starNum)
    {
        for (int i = 0, imax = sprite_start.Length; i < imax; i++)
        {
            // Shows the first starNum stars: 3 shows Star0 to Star2.
            NGUITools.SetActive(sprite_start[i].gameObject, i < starNum);
        }
    }
}
