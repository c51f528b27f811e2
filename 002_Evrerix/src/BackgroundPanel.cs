/*
 * Drives the big-map camera. Initialize finds the draggable camera, sets the clamping rectangle,
 * places the camera at a saved or country-based start point, adds two background effects and
 * subscribes to four messages. The handlers move the camera by city id or coordinate id. One path
 * is a queued 0.2-second tween that broadcasts a completion event, and the other is an instant
 * jump. InitializeRange must fill edgeRect before any move runs, and Dispose removes the same four
 * listeners.
 */
using UnityEngine;
using Civil.Const;

public class BackgroundPanel : WindowLayerBase
{
    public BigMapInstance instance;
    public UIDraggableCamera DraggableCamera;
    GameObject backgroundPanel;
    GameObject cameraGameObject;

    /// <summary>
    /// Bounds for the camera's local position; both move paths clamp x and y into it and set the
    /// target's z to zero.
    /// </summary>
    Rect edgeRect = new Rect();

    public override void Initialize()
    {
        DraggableCamera = Find("DraggableCamera") as UIDraggableCamera;
        backgroundPanel = Find("BackgroundPanel") as GameObject;
        cameraGameObject = DraggableCamera.gameObject;

        InitializeRange();
        InitializeFirstLookPosition();
        LoadBackgroundEffect();

        // Each listener added here has a matching RemoveListener in Dispose, and any new one needs
        // the same pairing.
        Messenger.AddListener<int>(NewGuideEvent.MOVE_TO_CITY.ToString(), MoveToByCityID);
        Messenger.AddListener<int>("move_to_coordinate_by_id", MoveToByCoordinateId);
        Messenger.AddListener<bool>("bm_switch_drag_big_map", OnSwitchDragBigMap);
        Messenger.AddListener<int>(CitySystemModuleEvent.ON_MOVE_TO_CITY_DIRECTLY.ToString(), OnMoveToCityDirectly);
    }

    public override void Dispose()
    {
        Messenger.RemoveListener<int>(NewGuideEvent.MOVE_TO_CITY.ToString(), MoveToByCityID);
        Messenger.RemoveListener<int>("move_to_coordinate_by_id", MoveToByCoordinateId);
        Messenger.RemoveListener<bool>("bm_switch_drag_big_map", OnSwitchDragBigMap);
        Messenger.RemoveListener<int>(CitySystemModuleEvent.ON_MOVE_TO_CITY_DIRECTLY.ToString(), OnMoveToCityDirectly);
    }

    void LoadBackgroundEffect()
    {
        ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzjmshachen", backgroundPanel.gameObject);
        ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzjmhailang", backgroundPanel.gameObject);
    }

    void LoadBackgroundEffectComplete(Object obj)
    {
        GameObject go = Instantiate(obj) as GameObject;
        go.transform.parent = backgroundPanel.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    // 初始化边界移动拖拽
    void InitializeRange()
    {
        // Fills edgeRect with x in -1900..1900 and y in -660..660; the screen-height test yields
        // this same rectangle in either branch.
        UIWidget uiWidget = GetComponent<UIWidget>();
        //开源屏幕分辨率太大无法滑动到屏幕底部
        if (Screen.height > 850)
        {
            edgeRect.xMin = -1900;
            edgeRect.xMax = 1900;
            edgeRect.yMin = -660;
            edgeRect.yMax = 660;
        }
        else
        {
            edgeRect.xMin = -1900;
            edgeRect.xMax = 1900;
            edgeRect.yMin = -660;
            edgeRect.yMax = 660;
        }
    }

    // 初始化第一次的视角, 上线后会根据国家来确定,视点换点
    void InitializeFirstLookPosition()
    {
        // A country id of 0 only logs an error and the method goes on; with no saved position and
        // a country matching none of the four cases, the camera keeps its current position.
        byte countryId = GlobalData.PlayerVo.country;
        if (countryId == 0)
        {
            Debug.LogError("错误：国家id不能为0");
        }
        // A non-zero RecordPos is treated as a saved view and restored; the zero vector also means
        // "nothing saved", so a view saved exactly at the origin falls through to the country
        // default.
        if (BigMapPos.RecordPos != Vector3.zero)
        {
            cameraGameObject.transform.localPosition = BigMapPos.RecordPos;
        }
        else
        {
            switch ((CountryId)countryId)
            {
                case CountryId.WEI:
                    cameraGameObject.transform.localPosition = BigMapCoordinate.Map[BigMapCoordinateId.WEI];
                    break;
                case CountryId.SHU:
                    cameraGameObject.transform.localPosition = BigMapCoordinate.Map[BigMapCoordinateId.SHU];
                    break;
                case CountryId.WU:
                    cameraGameObject.transform.localPosition = BigMapCoordinate.Map[BigMapCoordinateId.WU];
                    break;
                case CountryId.QUN:
                    cameraGameObject.transform.localPosition = BigMapCoordinate.Map[BigMapCoordinateId.QUN];
                    break;
            }
        }
    }

    void OnSwitchDragBigMap(bool openDrag)
    {
        DraggableCamera.enabled = openDrag;
    }

    // 移动到相应的城市上
    void MoveToByCityID(int id)
    {
        // Only city ids 1 to 51 pass; the move then uses the city's coordinate_id, which is the
        // key into BigMapCoordinate.Map.
        if (id < 1 || id >= 52)
        {
            return;
        }
        int cityID;
        CitySystemItemVo citysystemitemVo = GlobalData.CitySystemVo.CityDictionary[id];//当前点击的城市.
        cityID = citysystemitemVo.BaseData.coordinate_id;

        MoveToByCoordinateId(cityID);
    }

    // 移动到相应的坐标
    void MoveToByCoordinateId(int id)
    {
        // The move is queued in ActionPriorityList at CameraOrStep priority and tied to this
        // panel's gameObject rather than run now, so it takes its turn with other queued UI
        // actions.
        ActionPriorityList.Add(new ActionPriority(UIPriority.CameraOrStep, () =>
        {
            Vector3 targetPos = BigMapCoordinate.Map[id];

            if (cameraGameObject == null)
            {
                return;
            }

            // edge, 防止超框
            float x = Mathf.Clamp(targetPos.x, edgeRect.xMin, edgeRect.xMax);
            float y = Mathf.Clamp(targetPos.y, edgeRect.yMin, edgeRect.yMax);
            targetPos = new Vector3(x, y, 0);

            TweenPosition tweenPos = cameraGameObject.GetComponent<TweenPosition>();
            tweenPos.from = tweenPos.transform.localPosition;
            tweenPos.to = targetPos;
            tweenPos.duration = 0.2f;
			// A move shorter than 0.0001 units skips the tween; both branches clear
			// UIPriorityManager's busy flag and broadcast MOVE_TO_CITY_COMPLETE, so listeners hear
			// it whether or not the camera moved.
			if(Vector3.Magnitude(tweenPos.from-tweenPos.to)>0.0001f)
            {
                tweenPos.ResetToBeginning();
                tweenPos.SetOnFinished(() =>
                {
                    // 触发镜头移动完毕事件
                    Messenger.Broadcast(NewGuideEvent.MOVE_TO_CITY_COMPLETE.ToString());
                    UIPriorityManager.Instance.busy = false;
                });
                tweenPos.PlayForward();
			}
			else{
                UIPriorityManager.Instance.busy = false;
                // 触发镜头移动完毕事件
                Messenger.Broadcast(NewGuideEvent.MOVE_TO_CITY_COMPLETE.ToString());
			}
            
        }, gameObject));
    }

    /// <summary>
    /// 直接切换摄像机到指定城池
    /// </summary>
    /// <param name="id"></param>
    void OnMoveToCityDirectly(int id)
    {
        if (id < 1 || id >= 52)
        {
            return;
        }
        // Unlike the queued move, this jumps at once with no tween and no completion event, and it
        // indexes BigMapCoordinate.Map by the given id directly under the 1 to 51 check.
        Vector3 targetPos = BigMapCoordinate.Map[id];

        // edge, 防止超框
        float x = Mathf.Clamp(targetPos.x, edgeRect.xMin, edgeRect.xMax);
        float y = Mathf.Clamp(targetPos.y, edgeRect.yMin, edgeRect.yMax);
        targetPos = new Vector3(x, y, 0);
        cameraGameObject.transform.localPosition = targetPos;
    }

}
