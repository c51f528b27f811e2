/*
 * Shows one city group as a clickable marker on the big map. InitUi places the marker at the
 * group's map coordinate and colours its condition label. A click checks the group's explore
 * conditions in a fixed order, first failure wins: a passed dungeon, then player level, then gold.
 * Only when all three pass does it ask the data model to explore, or queue a scene plot instead.
 * Initialize must run before InitUi, because InitUi writes to the label that Initialize looks up.
 */
using UnityEngine;

/// <summary>
/// 每个组的画面
/// </summary>
public class BigMapCityGroupEntity : WindowControl
{
    public BigMapInstance instance;

    /// <summary>
    /// Set by InitUi and read by OnClick and UpdateView, so a click before InitUi has no group to
    /// test.
    /// </summary>
    public CitySystemGroupVo GroupVo;

    private GameObject background;
    private UILabel label_condition;

    public override void Initialize()
    {
        background = (GameObject)Find("Sprite_Group");
        label_condition = (UILabel)Find("Label_Condition");
        UIEventListener.Get(background).onClick += OnClick;
    }

    private void OnClick(GameObject go)
    {
        // An explore_dungeon of 0 means no dungeon is required. Otherwise the dungeon's IsPass
        // gates exploring, and the error names the city that the dungeon belongs to.
        int dungeon = GroupVo.BaseData.explore_dungeon;
        CitySystemDungeonVo dungeonVo = GlobalData.CitySystemVo.CityDungeonDictionary[dungeon];
        if (dungeon != 0 && !dungeonVo.IsPass)//判定探索条件，要通关下面关卡
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BigMapCityGroupEntity_0") + dungeonVo.BelongCity.BaseData.name);
        }
        else if (GroupVo.BaseData.explore_level > GlobalData.PlayerVo.Level)//判定探索条件，等级
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            NoLevelTipPanel ntPanel = WindowStack.Instance.OpenWindow(WindowResId.NoLevelTipPanel) as NoLevelTipPanel;
            ntPanel.SetData();
        }
        else if (GroupVo.BaseData.explore_gold > GlobalData.PlayerVo.gold)//判定探索条件，金钱
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BigMapCityGroupEntity_2"));
        }
        else
        {
            AudioManager.Play(AudioEnum.Audio_Open_Dense_fog);
            // If a sceneplot row exists for this group id, no explore request is sent here.
            // Instead a MissionDialogue-priority action hides any guide and opens the plot panel
            // for the group.
            SceneplotData pxfContent = DATA.GetItemInFileById("sceneplot", GroupVo.GroupId) as SceneplotData;
            if (pxfContent == null)
            {
                CitySystemDataModel.Instance.CG_EXPLORE(GroupVo.GroupId);
            }
            else
            {
                ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
            {
                    BigMapInstance bm = ApplicationGlobal.gameController.GetSceneInstance() as BigMapInstance;
                    if (bm != null && bm.guideNewControl != null)
                    {                  
                        bm.guideNewControl.OnHideGuide();
                    }
                    ScenePlotPanel scPlotPanel = WindowStack.Instance.OpenWindow(WindowResId.ScenePlotPanel) as ScenePlotPanel;           
                    scPlotPanel.SetSceneData(GroupVo.GroupId);
              }, this.gameObject));
            }
        }
       
    }

    /// <summary>
    /// 探索后更新城市信息
    /// </summary>
    public void UpdateView()
    {
        InitUi(GroupVo);
    }

    internal void InitUi(CitySystemGroupVo vo)
    {
        // A null vo or a group id of 0 hides the marker and keeps the previous GroupVo.
        if (vo == null || vo.GroupId == 0)
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }
        GroupVo = vo;
        gameObject.name = GroupVo.GroupId.ToString();
        Vector3 pos = BigMapCoordinate.Map[GroupVo.BaseData.position];

        transform.localPosition = pos + new Vector3(-3, 65, 0);
        NGUITools.SetActive(gameObject, true);
        // The label starts red and turns green only when the dungeon condition holds and the
        // player level reaches explore_level. Gold does not affect the colour. For example, with
        // explore_level 20 the label shows the level text in red at level 18 and in green at level
        // 20.
        label_condition.color = Color.red;

        int dungeon = GroupVo.BaseData.explore_dungeon;
        CitySystemDungeonVo dungeonVo = GlobalData.CitySystemVo.CityDungeonDictionary[dungeon];
        if (dungeon != 0 && !dungeonVo.IsPass)
        {
            label_condition.text = string.Format(LS.Str("bigMap_kaituotishi"), dungeonVo.BelongCity.BaseData.name);
            return;
        }
        else
        {
            label_condition.text = LS.Str("file_cs_BigMapCityGroupEntity_3") + GroupVo.BaseData.explore_level;
        }
        if (GroupVo.BaseData.explore_level > GlobalData.PlayerVo.Level)
        {
            return;
        }
        label_condition.color = Color.green;
    }

    public void AttachDragObject(UIDraggableCamera draggableCamera)
    {
        // Adds UIDragCamera only if it is missing, so repeated calls reuse one component and just
        // retarget its camera.
        UIDragCamera dragCamera = GameObjectUtility.GetIfNotAdd<UIDragCamera>(background.gameObject);
        dragCamera.draggableCamera = draggableCamera;
    }

    public override void Dispose()
    {

    }
}
