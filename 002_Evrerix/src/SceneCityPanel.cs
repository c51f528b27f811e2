/*
 * Builds and drives the big-map layer of city markers. Initialize takes references from the
 * BigMapInstance, registers message handlers and creates one SceneCityEntity per known city.
 * Travel requests go through GotoTargetCity or OnGotoCity: these set a path on the main role and
 * store the target and a callback, and OnChangeCurrentCity runs the callback when the role reaches
 * that city. Showing the city panel needs two events, role arrival and camera arrival, while
 * one-shot flags choose what OnCameraArrive does next. Dispose removes the listeners that
 * initEventListener added.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public class SceneCityPanel : WindowLayerBase
{
    /// <summary>
    /// Must be assigned before Initialize, since initUI and init read its panels.
    /// </summary>
    public BigMapInstance instance;

    /// <summary>
    /// Entities keyed by the CityDictionary key and filled once in init. Handlers that receive a
    /// city id index this dictionary directly.
    /// </summary>
    private Dictionary<int, SceneCityEntity> cityEnities = new Dictionary<int, SceneCityEntity>();

    private GameObject goPanelCityGroup;

    private GameObject cityPrefab;

    /// <summary>
    /// Holds the single pending GotoTargetCity callback; a newer call overwrites it. It runs only
    /// when the role reaches targetCity under a non-GOTO_CITY action.
    /// </summary>
    private System.Action actionCallBack;

    private GameObject CityPanel;
    private CityPanelControl CityPanelControl;

    private GameObject FightPanel;

    private CityRoleControl roleControl;
    private CityActionType actiontype;

    /// <summary>
    /// -1 means no journey is pending. OnChangeCurrentCity compares each arrival against this value
    /// and resets it to -1 once reached.
    /// </summary>
    private int targetCity = -1;

    private FogOfWarPanel bmFog;

    /// <summary>
    /// isCameraArrive and isRoleArrive must both be set before OnCameraArrive shows the panel for
    /// the current city, and ShowCityPanelHandler clears them. isShowing stops OnCameraArrive from
    /// starting a second WaitShowCityPanel while one is running.
    /// </summary>
    bool isCameraArrive = false;
    bool isRoleArrive = false;
    bool isShowing = false;

    private AutoRoleManager autoRole;

    /// <summary>
    /// One-shot flags that OnCameraArrive consumes in this order; innercity is the city id the
    /// first two refer to.
    /// </summary>
    bool isShowCityPanel = false;
    bool isEnterCityPanel = false;
    int innercity = 0;
    bool isOpenCityGroup = false;

    UISpriteAnimation sprite_smallrole; //小人
    UILabel label_target; //小人的目的地
    GameObject sprite_smallrole_effect; //小人runningeffect

    public static bool lastFightWin = true;
    CityPassEffectControl cityPassEffectControl;



    public override void Initialize()
    {
        // cityPrefab must be found before init clones it, and initUI must cache the role
        // references before init and the handlers use them.
        cityPrefab = (GameObject)Find("BigMapCity");
        initUI();
        initEventListener();
        init();
    }

    /// <summary>
    /// Each registration here has a matching RemoveListener in removeEvent with the same key and
    /// signature, and the two lists must change together.
    /// </summary>
    protected void initEventListener()
    {
        Messenger.AddListener(CitySystemModuleEvent.GC_GET_CITY.ToString(), GC_GET_CITY);//初始化地图
        Messenger.AddListener<int>(CitySystemModuleEvent.GC_CITY_DUNGEON_RESULT.ToString(), GC_CITY_DUNGEON_RESULT);//关卡战斗结果
        Messenger.AddListener<CitySystemGroupVo>(CitySystemModuleEvent.GC_EXPLORE.ToString(), GC_EXPLORE);//重新规划迷雾
        Messenger.AddListener<CitySystemDungeonVo>(CitySystemModuleEvent.GC_UPDATE_CITY_DUN_STAR.ToString(), GC_UPDATE_CITY_DUN_STAR);//关卡评星
        Messenger.AddListener<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), GC_UPDATE_CITY_INFO);//展现关卡信息
        Messenger.AddListener(CitySystemModuleEvent.OnShowFightPanel.ToString(), OnShowFightPanel);
        Messenger.AddListener<int>(CitySystemModuleEvent.OnShowCityPanel.ToString(), OnShowCityPanel);
        Messenger.AddListener(CitySystemModuleEvent.HideAllPanel.ToString(), HideAllPanel);
        Messenger.AddListener<int>(CitySystemModuleEvent.OnGotoCity.ToString(), OnGotoCity);
        Messenger.AddListener(CitySystemModuleEvent.OnChangeCurrentCity.ToString(), OnChangeCurrentCity);
        Messenger.AddListener(MissionEvent.OnRoleGotoMission.ToString(), OnRoleGotoMission);
        Messenger.AddListener<int>(MissionEvent.OnShowCityPanel.ToString(), OnShowCityPanelHandler);//显示动画结束标志
        Messenger.AddListener(NewGuideEvent.OnCameraArrive.ToString(), OnCameraArrive);
        Messenger.AddListener(MissionEvent.OnGuideStart.ToString(), GotoFirstCity);

        Messenger.AddListener("move_camera_to_current_city_and_open_option", OnMoveToRole);
        Messenger.AddListener("move_camera_to_last_city_and_enter", OnMoveToLastCity);
        Messenger.AddListener("move_camera_to_last_city_and_open", OnMoveToLastCityAndOpen);
        Messenger.AddListener(CitySystemModuleEvent.OnMoveToLastOwnedCityAndOpen.ToString(), OnMoveToLastOwnedCityAndOpen);
        Messenger.AddListener<int>(CitySystemModuleEvent.OnMoveToTheCity.ToString(), OnMoveToTheCity);
        Messenger.AddListener<int>(CitySystemModuleEvent.OnMoveToTheCityPanel.ToString(), OnMoveToTheCityPanel);

        Messenger.AddListener<C3036_GC_SET_CITY_ICON>(CityWarEvent.GC_SET_CITY_ICON.ToString(), GC_SET_CITY_ICON);
        Messenger.AddListener<C3036_GC_PUSH_CITY_ICON>(CityWarEvent.GC_PUSH_CITY_ICON.ToString(), GC_PUSH_CITY_ICON);

        Messenger.AddListener<CitySystemItemVo>(CitySystemModuleEvent.OnOpenCitywar.ToString(), OnOpenCitywar);
        Messenger.AddListener<CitySystemItemVo>(CitySystemModuleEvent.OnShowInnerCityPanel.ToString(), OnShowInnerCityPanel);
    }

    void GC_PUSH_CITY_ICON(C3036_GC_PUSH_CITY_ICON data)
    {
        // Both icon packets only make the listed cities recheck their flag. Each id has to be a
        // key of cityEnities, or the indexer throws.
        for (int i = 0, j = data.cityIdList.Length; i < j; i++)
        {
            listCityId val = data.cityIdList[i];
            cityEnities[val.cityId].CheckFlagStatus();
        }
    }

    void GC_SET_CITY_ICON(C3036_GC_SET_CITY_ICON data)
    {
        for (int i = 0, j = data.cityIdList.Length; i < j; i++)
        {
            listCityId val = data.cityIdList[i];
            cityEnities[val.cityId].CheckFlagStatus();
        }
    }



    void OnMoveToTheCityPanel(int city)
    {
        // Only records the request and moves the camera; the panel opens in OnCameraArrive once
        // the camera reports arrival.
        isShowCityPanel = true;
        innercity = city;
        Messenger.Broadcast<int>(NewGuideEvent.OnMoveToTargetCoordinate.ToString(), city);
    }

    void OnMoveToTheCity(int city)
    {
        // Works like OnMoveToTheCityPanel, but OnCameraArrive then opens the inner city panel
        // instead of the city panel.
        isEnterCityPanel = true;
        innercity = city;
        Messenger.Broadcast<int>(NewGuideEvent.OnMoveToTargetCoordinate.ToString(), city);
    }

    void OnMoveToLastCity()
    {
        int current = GlobalData.CitySystemVo.CurrentCity;
        // Steps down from the current city id to the nearest passed city. For example, with
        // current 7, cities 7 and 6 unpassed and 5 passed, it moves to 5. If it reaches 0 the loop
        // breaks and city 0 is used.
        while (current == 0 || !GlobalData.CitySystemVo.CityDictionary[current].IsPassed)
        {
            if (current == 0)
            {
                break;
            }
            current--;
        }
        OnMoveToTheCity(current);
    }

    void OnMoveToLastCityAndOpen()
    {
        int current = GlobalData.CitySystemVo.CurrentCity;
        // Same downward search as OnMoveToLastCity, but reaching 0 returns without opening
        // anything.
        while (current == 0 || !GlobalData.CitySystemVo.CityDictionary[current].IsPassed)
        {
            if (current == 0)
            {
                return;
            }
            current--;
        }
        OnOpenCitywar(GlobalData.CitySystemVo.CityDictionary[current]);
    }

    void OnMoveToLastOwnedCityAndOpen()
    {
        int current = GlobalData.CitySystemVo.CurrentCity;
        int city = GlobalData.CitySystemVo.CurrentCity;
        CitySystemItemVo cityVo = GlobalData.CitySystemVo.CityDictionary[city];

        // Searches outward from the current city for a city that is passed, held and CanPraise,
        // with a castellan other than the player. absdes yields the offsets -1, +1, -2, +2 and so
        // on: after the first step abscoor is 2, so absdes becomes 1; then abscoor 3 gives -(1+1)
        // = -2. The search stops with a tooltip once the offset's size exceeds absmax; current 10
        // with LastestCity 20 gives absmax 10.
        int abscoor = 1;
        int absdes = -1;
        int absmax = Math.Max(Math.Abs(current - GlobalData.CitySystemVo.LastestCity.Id), current);
        // The current city is tested first, so if it already qualifies no search happens.
        while (!cityVo.IsPassed || (cityVo.IsPassed && !cityVo.isHold) || (cityVo.IsPassed && cityVo.isHold && !cityVo.CanPraise) || (cityVo.IsPassed && cityVo.isHold && cityVo.CanPraise && cityVo.CastellanId == GlobalData.PlayerVo.playerId))
        {
            city = current + absdes;

            if (Math.Abs(absdes) > absmax)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrWithCharp("lingzhancheng"));
                return;
            }
            abscoor++;
            if (abscoor % 2 == 0)
            {
                absdes = Math.Abs(absdes);
            }
            else
            {
                absdes = -(absdes + 1);
            }
            // Offsets landing outside 1 to 51 load no city. cityVo keeps the last failing city, so
            // the loop simply continues.
            if (city <= 0 || city >= 52)
            {
                continue;
            }
            cityVo = GlobalData.CitySystemVo.CityDictionary[city];
        }
        OnMoveToTheCity(city);
    }

    void OnMoveToRole()
    {
        int current = GlobalData.CitySystemVo.CurrentCity;
        // While the role is walking, the path end is used rather than the city last recorded as
        // current.
        if (roleControl.IsMoving)
        {
            current = roleControl.End;
        }
        OnMoveToTheCityPanel(current);
    }

    void GotoFirstCity()
    {
        // Opens city key 52, registers it on the map and walks the role from it to city 1 under
        // GOTO_CITY, so no callback runs on arrival.
        CitySystemItemVo city = GlobalData.CitySystemVo.CityDictionary[52];
        city.IsOpen = true;
        roleControl.transform.localPosition = BigMapCoordinate.Map[city.BaseData.coordinate_id];
        CityMapManager.Instance.AddCity(52);
        actiontype = CityActionType.GOTO_CITY;
        targetCity = 1;
        roleControl.SetPath(52, targetCity);
    }

    private void removeEvent()
    {
        Messenger.RemoveListener(CitySystemModuleEvent.GC_GET_CITY.ToString(), GC_GET_CITY);//初始化地图
        Messenger.RemoveListener<int>(CitySystemModuleEvent.GC_CITY_DUNGEON_RESULT.ToString(), GC_CITY_DUNGEON_RESULT);//关卡战斗结果
        Messenger.RemoveListener<CitySystemGroupVo>(CitySystemModuleEvent.GC_EXPLORE.ToString(), GC_EXPLORE);//重新规划迷雾
        Messenger.RemoveListener<CitySystemDungeonVo>(CitySystemModuleEvent.GC_UPDATE_CITY_DUN_STAR.ToString(), GC_UPDATE_CITY_DUN_STAR);//关卡评星
        Messenger.RemoveListener<CitySystemItemVo>(CitySystemModuleEvent.GC_UPDATE_CITY_INFO.ToString(), GC_UPDATE_CITY_INFO);//展现关卡信息
        Messenger.RemoveListener(CitySystemModuleEvent.OnShowFightPanel.ToString(), OnShowFightPanel);
        Messenger.RemoveListener<int>(CitySystemModuleEvent.OnShowCityPanel.ToString(), OnShowCityPanel);
        Messenger.RemoveListener(CitySystemModuleEvent.HideAllPanel.ToString(), HideAllPanel);
        Messenger.RemoveListener<int>(CitySystemModuleEvent.OnGotoCity.ToString(), OnGotoCity);
        Messenger.RemoveListener(CitySystemModuleEvent.OnChangeCurrentCity.ToString(), OnChangeCurrentCity);
        Messenger.RemoveListener(MissionEvent.OnRoleGotoMission.ToString(), OnRoleGotoMission);
        Messenger.RemoveListener<int>(MissionEvent.OnShowCityPanel.ToString(), OnShowCityPanelHandler);//显示动画结束标志
        Messenger.RemoveListener(NewGuideEvent.OnCameraArrive.ToString(), OnCameraArrive);
        Messenger.RemoveListener(MissionEvent.OnGuideStart.ToString(), GotoFirstCity);

        Messenger.RemoveListener("move_camera_to_current_city_and_open_option", OnMoveToRole);
        Messenger.RemoveListener("move_camera_to_last_city_and_enter", OnMoveToLastCity);
        Messenger.RemoveListener("move_camera_to_last_city_and_open", OnMoveToLastCityAndOpen);
        Messenger.RemoveListener(CitySystemModuleEvent.OnMoveToLastOwnedCityAndOpen.ToString(), OnMoveToLastOwnedCityAndOpen);
        Messenger.RemoveListener<int>(CitySystemModuleEvent.OnMoveToTheCity.ToString(), OnMoveToTheCity);
        Messenger.RemoveListener<int>(CitySystemModuleEvent.OnMoveToTheCityPanel.ToString(), OnMoveToTheCityPanel);

        Messenger.RemoveListener<C3036_GC_SET_CITY_ICON>(CityWarEvent.GC_SET_CITY_ICON.ToString(), GC_SET_CITY_ICON);
        Messenger.RemoveListener<C3036_GC_PUSH_CITY_ICON>(CityWarEvent.GC_PUSH_CITY_ICON.ToString(), GC_PUSH_CITY_ICON);

        Messenger.RemoveListener<CitySystemItemVo>(CitySystemModuleEvent.OnOpenCitywar.ToString(), OnOpenCitywar);
        Messenger.RemoveListener<CitySystemItemVo>(CitySystemModuleEvent.OnShowInnerCityPanel.ToString(), OnShowInnerCityPanel);
    }

    #region event response
    void OnOpenCitywar(CitySystemItemVo city)
    {
        // The panel is hidden before travel and again in the callback. The callback records
        // CityWarCityId before opening the siege window.
        HideAllPanel();
        GotoTargetCity(city.Id, new Action(
       () =>
       {
           HideAllPanel();
           GlobalData.CitySystemVo.CityWarCityId = city.Id;
           WindowStack.Instance.OpenWindow(WindowResId.CityWarSiegePanel);
       }));
    }

    void OnShowCityPanelHandler(int where)
    {
        // Marks the role half of the two-event condition and moves the camera; OnCameraArrive
        // completes the pair.
        isRoleArrive = true;

        Debug.Log("---------OnShowCityPanelHandler------2----------- isRoleArrive " + isRoleArrive);
        Messenger.Broadcast<int>(NewGuideEvent.OnMoveToTargetCoordinate.ToString(), where);
    }

    void OnCameraArrive()
    {
        // Each flag is cleared when used, so one camera arrival serves only one pending request,
        // in the order checked here.
        if (isShowCityPanel)
        {
            isShowCityPanel = false;
            StartCoroutine(WaitShowCityPanel(cityEnities[innercity]));
            return;
        }
        if (isEnterCityPanel)
        {
            isEnterCityPanel = false;
            OnShowInnerCityPanel(GlobalData.CitySystemVo.CityDictionary[innercity]);
            return;
        }
        if (isOpenCityGroup)
        {
            isOpenCityGroup = false;
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BigMapCityController_0"));
            return;
        }

        // Reached only when no one-shot flag was set. The panel opens for the current city if role
        // arrival was already flagged and no show is running.
        isCameraArrive = true;

        if (isRoleArrive)
        {
            if (!isShowing)
            {
                StartCoroutine(WaitShowCityPanel());
            }
        }

    }

    void OnShowInnerCityPanel(CitySystemItemVo city)
    {
        HideAllPanel();
        GotoTargetCity(city.Id, new Action(
            () =>
            {
                HideAllPanel();
                CityInnerPanel innerPanel = (CityInnerPanel)WindowStack.Instance.OpenWindow(WindowResId.CityInnerPanel);
                innerPanel.ShowPanel(city);
            }));
    }

    /// <summary>
    /// Polls every 0.1 s until UIPriorityManager is no longer busy, turns off big-map dragging and
    /// waits another 0.1 s. It then shows the panel for curCity, or for the current city when
    /// curCity is null.
    /// </summary>
    private IEnumerator WaitShowCityPanel(SceneCityEntity curCity = null)
    {

        isShowing = true;
        while (UIPriorityManager.Instance.busy)
        {
            yield return new WaitForSeconds(0.1f);
        }

        Messenger.Broadcast<bool>("bm_switch_drag_big_map", false);

        yield return new WaitForSeconds(0.1f);
        if (curCity == null)
        {
            int curcity = GlobalData.CitySystemVo.CurrentCity;
            ShowCityPanelHandler(cityEnities[curcity]);

        }
        else
        {
            ShowCityPanelHandler(curCity);
        }

        AudioManager.Play(AudioEnum.Audio_City_Window);

        isShowing = false;

    }

    void OnRoleGotoMission(object cityid, object missionid)
    {
        // The boxed arguments must be ints. A city with no entity is ignored, and GotoWait may
        // take over the request.
        if (!cityEnities.ContainsKey((int)cityid)) return;

        if (GotoWait(cityEnities[(int)cityid])) return;

        if ((int)cityid == GlobalData.CitySystemVo.CurrentCity)
        {
            Messenger.Broadcast(MissionEvent.OnRoleArriveCity.ToString());
            return;
        }

        OnGotoCity((int)cityid);
    }

    void OnChangeCurrentCity(object cityId, object roleid, object roleType)
    {
        // roleType 0 is the main role: CurrentCity is updated locally and in the data model.
        // roleType 1 passes the arrival to the auto-role manager by role id.
        if ((int)roleType == 0)
        {
            GlobalData.CitySystemVo.CurrentCity = (int)cityId;
            CitySystemDataModel.Instance.CG_UPDATE_CURRENT_CITY((int)cityId);
            // Only reaching the journey's target stops the run animation, switches the music to
            // the city's background audio and clears targetCity.
            if ((int)cityId == targetCity)
            {
                sprite_smallrole.namePrefix = "1000";
                sprite_smallrole_effect.gameObject.SetActive(false);


                CityData cityAudio = (CityData)DATA.GetItemInFileById("city", GlobalData.CitySystemVo.CurrentCity);
                AudioPlayer.instance.PlayBackgroundMusic(cityAudio.city_background_audio.ToString());
                

                targetCity = -1;
                // GOTO_CITY has no case here, so journeys started by OnGotoCity or GotoFirstCity
                // never run actionCallBack.
                switch (actiontype)
                {
                    case CityActionType.ENTER_CITY:
                    case CityActionType.SWEEP_CITY:
                    case CityActionType.FIGHT_CITY:
                    case CityActionType.BATTLE_CITY:
                        actionCallBack();
                        break;
                }
            }

        }
        else if ((int)roleType == 1)
        {
            autoRole.RoleArrived((int)roleid);
        }

    }

    void OnGotoCity(int cityId)
    {
        // Already at this city, so nothing is hidden and no path is set.
        if (cityId == GlobalData.CitySystemVo.CurrentCity)
        {
            return;
        }

        HideAllPanel();

        // GOTO_CITY keeps any older actionCallBack from running on arrival.
        actiontype = CityActionType.GOTO_CITY;
        targetCity = cityId;

        CitySystemItemVo target = GlobalData.CitySystemVo.CityDictionary[targetCity];
        sprite_smallrole.namePrefix = "role_run_1";
        sprite_smallrole_effect.gameObject.SetActive(true);
        label_target.text = target.BaseData.name;

        roleControl.SetPath(GlobalData.CitySystemVo.CurrentCity, cityId);

    }
    #endregion
    #region private methods
    public override void Dispose()
    {
        removeEvent();
    }

    protected void initUI()
    {
        // Caches role, fog and auto-role references from instance. The run sprite, its effect and
        // the target label belong to the main UI panel.
        roleControl = instance.sceneRolePanel.MainRole;
        bmFog = instance.fogOfWarPanel;
        autoRole = instance.sceneRolePanel;

        sprite_smallrole = instance.mainUIPanel.mainUIProperty.sprite_smallrole;
        sprite_smallrole_effect = instance.mainUIPanel.mainUIProperty.sprite_smallrole_effect;
        label_target = instance.mainUIPanel.mainUIProperty.label_target;

        HideAllPanel();
    }

    //初始化电图
    private void init()
    {
        Debug.Log("城市初始化");
        // Without city data nothing is built and cityEnities stays empty.
        if (GlobalData.CitySystemVo.CityDictionary == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CitySystemItemVo> item in GlobalData.CitySystemVo.CityDictionary)
        {
            // Each city gets its own clone of the BigMapCity prefab, and Properties is set before
            // Initialize.
            GameObject cityChildObj = NGUITools.AddChild(this.gameObject, cityPrefab);
            cityChildObj.SetActive(true);
            SceneCityEntity cityEntity = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<SceneCityEntity>(cityChildObj);
            cityEntity.Properties = item.Value;
            cityEntity.Initialize();

            // This one id gets an enlarged collider shifted downward.
            if (cityEntity.Properties.Id == 500028)
            {
                cityChildObj.GetComponent<BoxCollider>().size = new Vector3(193, 115, 0);
                cityChildObj.GetComponent<BoxCollider>().center = new Vector3(0, -52, 0);
            }

            // Lets a drag that starts on a marker pan the map camera.
            cityEntity.AttachDragObject(instance.backgroundPanel.DraggableCamera);

            UIEventListener.Get(cityChildObj).onClick += showCityTip;

            // Dictionary.Add throws on a repeated key, so init can build the entities only once.
            cityEnities.Add(item.Key, cityEntity);

        }
    }

    //点击查看关卡信息
    private void showCityTip(GameObject go)
    {
        // Clicks are ignored while a prioritized UI action is running or still queued.
        if (UIPriorityManager.Instance.busy || UIPriorityManager.Instance.ListCount > 0) return;

        SceneCityEntity city = go.GetComponent<SceneCityEntity>();
        CitySystemItemVo vo = city.Properties;
        if (vo == null)
        {
            Debug.LogError("Error: dont have data about city " + go.name);
            return;
        }
        Debug.Log("显示city信息面板：" + vo.BaseData.name);

        // Open cities show the panel unless GotoWait redirects the click; cities that are not open
        // only get a tooltip.
        if (vo.IsOpen)
        {
            if (GotoWait(city))
            {
                return;
            }
            StartCoroutine(WaitShowCityPanel(city));
        }
        else
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BigMapCityController_1"));
        }
    }

    /// <summary>
    /// Returns true when it has taken over the click. For a closed group, it sets isOpenCityGroup
    /// and moves the camera to the group, so OnCameraArrive shows a tooltip. For an open, unpassed
    /// city targeted by the first accepted mission, it starts travel. With no accepted mission at
    /// all, the click is swallowed. Otherwise it returns false and the caller shows the panel.
    /// </summary>
    private bool GotoWait(SceneCityEntity curCity)
    {
        CitySystemItemVo pro = curCity.Properties;
        if (!pro.BelongGroup.IsOpen)
        {
            isOpenCityGroup = true;
            Messenger.Broadcast<int>("move_to_coordinate_by_id", pro.BelongGroup.BaseData.position);
            return true;
        }
        if (!pro.IsPassed && pro.IsOpen)
        {
            List<listMission> missions = GlobalData.MissionDataMng.GCMissionVo.GetMissionByState(Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT);
            if (missions.Count <= 0) return true;
            int id = missions[0].missionId;
            TaskData mission = GlobalData.MissionDataMng.GetMissionById(id);
            // Only the first accepted mission is considered, and a where of 0 never matches.
            if (!mission.where.Equals(0) && mission.where.Equals(pro.Id))
            {
                // jumpEvent 1004 ends in the city panel through the role and camera arrival pair.
                // Any other jump event broadcasts OnRoleArriveCity after travel.
                if ((int)mission.jumpEvent == 1004)
                {
                    HideAllPanel();
                    if (!roleControl.IsMoving && pro.Id == GlobalData.CitySystemVo.CurrentCity)
                    {
                        isRoleArrive = true;
                        Messenger.Broadcast<int>(NewGuideEvent.OnMoveToTargetCoordinate.ToString(), pro.Id);
                    }
                    else
                    {
                        GotoTargetCity(pro.Id, new Action(
                        () =>
                        {
                            Debug.LogError(isCameraArrive + "---------GotoWait----------------- WaitShowCityPanel");
                            isRoleArrive = true;

                            Messenger.Broadcast<int>(NewGuideEvent.OnMoveToTargetCoordinate.ToString(), pro.Id);
                        }));
                    }
                }
                else
                {
                    GotoTargetCity(pro.Id, new Action(
                        () =>
                        {
                            HideAllPanel();
                            Messenger.Broadcast(MissionEvent.OnRoleArriveCity.ToString());
                        }));
                }
                return true;
            }
        }
        return false;
    }

    //差人地点的城市面板
    public void ShowCityPanelHandler(SceneCityEntity curCity)
    {

        // Clears both arrival flags, so the next automatic show needs a fresh pair of events.
        isRoleArrive = false;
        isCameraArrive = false;
        HideAllPanel();
        // The popup is built and parented under the Popup layer root only once, then reused.
        if (CityPanelControl == null)
        {
            CityPanelControl = WindowLayer.Builder<CityPanelControl>("Prefabs/City/Panel_City", WindowLayerDefinition.Popup);
            GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Popup), CityPanelControl.gameObject);
            CityPanelControl.Initialize();
            CityPanel = CityPanelControl.gameObject;
        }
        CityPanelControl.ShowPanel(curCity);
        CityPanel.SetActive(true);
        CityPanelControl.ShowButton();
    }
    #endregion
    #region message chain
    //通关关卡
    private void GC_CITY_DUNGEON_RESULT(int cityId)
    {
        cityEnities[cityId].UpdateUI();
    }

    //探索
    private void GC_EXPLORE(CitySystemGroupVo groupVo)
    {
        // Rebuilds the map, then refreshes only the group's first city.
        CityMapManager.Instance.InitMap();
        cityEnities[groupVo.FirstCity().Id].UpdateUI();
    }

    //初始化地图
    private void GC_GET_CITY()
    {
        // Full refresh after the city data arrives, in this order: map, role position, fog, auto
        // roles, current-city position broadcast, pass effect, then every entity.
        CityMapManager.Instance.InitMap();
        ShowRolePosition();
        bmFog.Init();
        autoRole.AddNewPlayer();
        Messenger.Broadcast<int>(CitySystemModuleEvent.GetCurCityPosition.ToString(), GlobalData.CitySystemVo.CurrentCity);

        if (GlobalData.CitySystemVo.PassCity != null)
        {
            // The effect component is added and initialized once, then replayed on the transform
            // of each newly passed city.
            if (cityPassEffectControl == null)
            {
                cityPassEffectControl = GameObjectUtility.GetIfNotAdd<CityPassEffectControl>(gameObject);
                cityPassEffectControl.Initialize();
            }
            cityPassEffectControl.Play(cityEnities[GlobalData.CitySystemVo.PassCity.Id].transform);
        }


        foreach (var cityEntity in cityEnities)
        {
            cityEntity.Value.UpdateUI();
        }
    }

    private void ShowRolePosition()
    {
        CitySystemItemVo target = GlobalData.CitySystemVo.CityDictionary[GlobalData.CitySystemVo.CurrentCity];
        roleControl.transform.localPosition = BigMapCoordinate.Map[target.BaseData.coordinate_id];
        sprite_smallrole.namePrefix = "1000";
        sprite_smallrole_effect.gameObject.SetActive(false);
        label_target.text = target.BaseData.name;
    }

    //评星
    private void GC_UPDATE_CITY_DUN_STAR(CitySystemDungeonVo dungeonVo)
    {
        cityEnities[dungeonVo.BelongCity.Id].UpdateUI();
    }

    //展现关卡信息
    private void GC_UPDATE_CITY_INFO(CitySystemItemVo cityvVo)
    {
        cityEnities[cityvVo.Id].UpdateUI();
    }

    private void OnShowCityPanel(int curcity)
    {
        ShowCityPanelHandler(cityEnities[curcity]);

    }

    /// <summary>
    /// city and index arrive boxed and must be a CitySystemItemVo and an int.
    /// </summary>
    private void OnShowFightPanel(object city, object index)
    {

        HideAllPanel();
        GotoTargetCity(((CitySystemItemVo)city).Id, new Action(
        () =>
        {
            HideAllPanel();
            CityFightPanel cfPanel = WindowStack.Instance.OpenWindow(WindowResId.CityFightPanel) as CityFightPanel;
            cfPanel.Show((CitySystemItemVo)city, (int)index);

        }));
    }

    void GotoTargetCity(int Id, System.Action callAction)
    {

        // The callback runs at once only when the role is idle at the target. Otherwise it waits
        // until OnChangeCurrentCity sees the role reach Id.
        if (!roleControl.IsMoving && Id == GlobalData.CitySystemVo.CurrentCity)
        {
            callAction();
        }
        else
        {
            CitySystemItemVo target = GlobalData.CitySystemVo.CityDictionary[Id];
            sprite_smallrole.namePrefix = "role_run_1";
            sprite_smallrole_effect.gameObject.SetActive(true);
            label_target.text = target.BaseData.name;
            // Every call here uses FIGHT_CITY, which is what lets OnChangeCurrentCity run the
            // stored callback.
            actiontype = CityActionType.FIGHT_CITY;
            targetCity = Id;
            actionCallBack = callAction;
            roleControl.SetPath(GlobalData.CitySystemVo.CurrentCity, Id);
        }



    }


    private void HideAllPanel()
    {
        if (CityPanel != null)
        {
            CityPanel.SetActive(false);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // A pending attack push queues the war result window at SweepReward priority, bound to
        // this object.
        if (GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK != null) //城主有被攻击
        {
            ActionPriorityList.Add(new ActionPriority(UIPriority.SweepReward, () =>
            {
                WindowStack.Instance.OpenWindow(WindowResId.CityWarResultPanel);

            }, this.gameObject));
        }
    }
    #endregion
}
