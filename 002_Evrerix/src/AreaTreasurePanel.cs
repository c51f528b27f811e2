/*
 * Shows a city chest reward dialog. SetBoxesData stores the chest, fills the hint text, builds one
 * BoxesAwardItem for each reward entry of the chest's output id, and renders the chest's general
 * model into a texture. Clicking the receive button sends the claim request for the stored chest
 * id. It then flies every reward row toward one fixed point, fading and shrinking it, and closes
 * the dialog half a second later. Dispose removes the model added during setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AreaTreasurePanel : JallavanDialogBase
{
    private GameObject receiveBtn;
    private GameObject awardItemPrefab;
    private UITexture textureIcon;
    private UILabel modelName;
    private UILabel contentLabel;
    private UIGrid gridAwardParent;
    /// <summary>
    /// Shared end point of every reward fly-out tween, passed to PlayGetGoodsAnimation as the
    /// target local position.
    /// </summary>
    private Vector3 vec3TweenTarget = new Vector3(500f, -265f, 0f);
    /// <summary>
    /// Reward rows now shown in gridAwardParent, in the same order as the output entries they
    /// display.
    /// </summary>
    private List<BoxesAwardItem> listAward = new List<BoxesAwardItem>();

    private CitySystemChestVo tempChest;
    private ReplaceWindowModel personModel;

    protected override void Initialize()
    {
        base.Initialize();
        receiveBtn = Find("btnGetObj") as GameObject;
        awardItemPrefab = Find("rewardObj") as GameObject;
        textureIcon = Find("strategosObj") as UITexture;
        gridAwardParent = Find("gridItem") as UIGrid;
        modelName = Find("lblName") as UILabel;
        contentLabel = Find("lblHint") as UILabel;

        (Find("lblGet") as UILabel).text = LS.Str("common_get");
        
        UIEventListener.Get(receiveBtn.gameObject).onClick += OnClickReceive;
    }

    protected override void Dispose()
    {
        base.Dispose();
        WindowModelManager.GetInstance().RemoveModel(personModel);
    }

    private void OnClickReceive(GameObject go)
    {
        // Uses the chest stored by SetBoxesData, so the panel must have been given data before the
        // button is clicked.
        CitySystemDataModel.Instance.CG_RECEIVE_CITY_CHEST(tempChest.Id);
        AreaTreasureAnimation();
    }

    /// <summary>
    /// 显示领取宝箱的信息
    /// </summary>
    /// <param name="tempData">Temp data.</param>
    public void SetBoxesData(CitySystemChestVo tempData)
    {
        tempChest = tempData;
        // tempChest is assigned before the null check inside SetAreaTreasureData, so a null
        // argument still replaces the stored chest.
        SetAreaTreasureData(tempChest);
    }

    private void SetAreaTreasureData(CitySystemChestVo citySystemChestVo)
    {
        if (null == citySystemChestVo)
            return;

        // Rows from an earlier chest are destroyed and the list emptied first, so UpdateAward
        // always starts from zero existing rows when called from here.
        for (int i = 0; i < listAward.Count; i++)
        {
            UnityEngine.Object.Destroy(listAward[i].transform.gameObject);
        }
        listAward.Clear();

        // The city name is wrapped in an NGUI colour tag between two localized pieces: [47d44a]
        // starts the colour and [-] restores the previous one.
        contentLabel.text = LS.Str("file_cs_AreaTreasureModule_0") + "[47d44a]" + citySystemChestVo.BaseData.cityName + "[-]" + LS.Str("file_cs_AreaTreasureModule_1");

        StartCoroutine(UpdateAward(citySystemChestVo.BaseData.outputId));
        // The general model is rendered into textureIcon at 512 by 512, and the returned model is
        // kept so Dispose can remove it.
        personModel = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(textureIcon, 512, 512, 2);
        personModel.SetReplaceModelPath("Models/General/" + citySystemChestVo.BaseData.role_id);
        modelName.text = citySystemChestVo.BaseData.name;
    }

    /// <summary>
    /// 播放奖励获得动效
    /// </summary>
    private void AreaTreasureAnimation()
    {
        // Each row's delay is its index times 0.2 s, with a 0.3 s tween, so three rows start at 0,
        // 0.2 and 0.4 s; only the last row is given a finish callback.
        for (int i = 0, len = listAward.Count; i < len; i++)
        {
            if (i == len - 1)
            {
                listAward[i].PlayGetGoodsAnimation(vec3TweenTarget, 0.3f, i * 0.2f, () =>
                {
                });
            }
            else
            {
                listAward[i].PlayGetGoodsAnimation(vec3TweenTarget, 0.3f, i * 0.2f);
            }
        }

        // The close timer starts at the same moment as the tweens and does not depend on how many
        // rows there are.
        StartCoroutine(WaitForSecondsThe());
    }

    /// <summary>
    /// 0.5秒动效等待
    /// </summary>
    private IEnumerator WaitForSecondsThe()
    {
        yield return new WaitForSeconds(0.5f);
        Close();
    }

    /// <summary>
    /// Matches listAward to the reward entries of one output id. It adds rows while there are fewer
    /// rows than entries, then refreshes the first count rows with entry data and asks the grid to
    /// lay them out again.
    /// </summary>
    private IEnumerator UpdateAward(int outputId)
    {
        OutputDataVO outputDataVo = GlobalData.OutputDataMng.GetNewOutPut(outputId.ToString());
        int count = outputDataVo.NewOwnLists.Count;
        int oldAwardCount = listAward.Count;

        if (oldAwardCount < count)
        {
            GameObject outPutItem = null;
            for (int i = oldAwardCount; i < count; i++)
            {
                // New rows are clones of awardItemPrefab parented under the grid and are switched
                // on explicitly.
                outPutItem = NGUITools.AddChild(gridAwardParent.gameObject, awardItemPrefab);
                outPutItem.SetActive(true);
                listAward.Add(new BoxesAwardItem(outPutItem.transform));
            }
        }
        else
        {
            for (int i = count; i < oldAwardCount; i++)
            {
                NGUITools.DestroyImmediate(listAward[i].transform.gameObject);
            }
        }

        for (int i = 0; i < count; i++)
        {
            listAward[i].UpdateBoxInfo(outputDataVo.NewOwnLists[i]);
        }
        // repositionNow makes UIGrid arrange its children on its next update, after all rows have
        // been added and filled.
        gridAwardParent.repositionNow = true;
        yield return null;
    }

    /// <summary>
    /// Wraps one reward row's widgets and the three tweens used for its collect animation.
    /// </summary>
    public class BoxesAwardItem
    {
        public Transform transform;
        private Action action;
        private UISprite itemIcon;
        private UILabel itemNum;
        private UISprite itemQuality;
        private UISprite itemIconBg;

        private TweenPosition tpItem;
        private TweenAlpha taItem;
        private TweenScale tsItem;

        public BoxesAwardItem(Transform trans)
        {
            transform = trans;
            itemIcon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
            itemNum = transform.Find("Label_Count").GetComponent<UILabel>();
            itemQuality = transform.Find("Sprite_Quality").GetComponent<UISprite>();
            itemIconBg = transform.Find("Sprite_Icon_BG").GetComponent<UISprite>();

            // The tweens are added disabled so they do not play on their own;
            // PlayGetGoodsAnimation sets them up and starts them.
            tpItem = NGUITools.AddMissingComponent<TweenPosition>(transform.gameObject);
            tpItem.enabled = false;
            taItem = NGUITools.AddMissingComponent<TweenAlpha>(transform.gameObject);
            taItem.enabled = false;
            tsItem = NGUITools.AddMissingComponent<TweenScale>(transform.gameObject);
            tsItem.enabled = false;

            tpItem.from = Vector3.zero;
            taItem.from = 1f;
            tsItem.@from = Vector3.one;
        }

        public void UpdateItemInfo(int itemId, string count, int qualityType)
        {
            ItemVo tempData = GlobalData.ItemDataMng.GetItemData(itemId);
            // The icon sprite name is the item id as text, looked up in whichever atlas
            // UpdateBoxInfo set.
            itemIcon.spriteName = itemId + "";
            itemNum.text = count;
            itemQuality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)tempData.quality, qualityType);

            // Only these four type values show the extra icon background, and every other value
            // hides it, so a reused row does not keep an old background.
            if (qualityType == 5 || qualityType == 8 || qualityType == 11 || qualityType == 12)
            {
                itemIconBg.gameObject.SetActive(true);
            }
            else
            {
                itemIconBg.gameObject.SetActive(false);
            }
        }

        public void UpdateBoxInfo(OutputDataBaseVO data)
        {
            ItemVo tempData = GlobalData.ItemDataMng.GetItemData(data.outputid);
            // The entry decides which branch runs, while the atlas and the value passed on as
            // qualityType come from the item data looked up by outputid.
            switch ((OutputType)data.ItemType)
            {
                case OutputType.KNotVirtual:
                    //没有物品图片的都用笏板图片展示
                    SpriteProxy.SetSpriteProxy(itemIcon, AtlasType.kHuBan);
                    break;
                default:
                    SpriteProxy.SetSpriteProxy(itemIcon, tempData.atlasType);
                    break;
            }
            UpdateItemInfo(data.outputid, data.Number, tempData.type);
        }

        public void PlayGetGoodsAnimation(Vector3 to, float dur, float delay, Action act = null)
        {
            // The flight starts from the row's current local position, where the grid placed it.
            tpItem.from = transform.localPosition;
            tpItem.to = to;
            tpItem.duration = dur;
            tpItem.delay = delay;
            tpItem.ResetToBeginning();
            tpItem.PlayForward();

            action = act;
            // The callback is attached only when one is passed; otherwise the position tween's
            // finish list is left as it was.
            if (action != null)
            {
                tpItem.SetOnFinished(new EventDelegate.Callback(() => { action(); }));
            }

            //淡出
            taItem.from = 1f;
            taItem.to = 0f;
            taItem.duration = dur;
            taItem.delay = delay;
            taItem.ResetToBeginning();
            taItem.PlayForward();

            //缩小
            tsItem.from = Vector3.one;
            // Scales x and y down to a tenth while z stays at 1.
            tsItem.to = new Vector3(0.1f, 0.1f, 1f);
            tsItem.duration = dur;
            tsItem.delay = delay;
            tsItem.ResetToBeginning();
            tsItem.PlayForward();
        }
    }
}
