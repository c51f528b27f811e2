/*
 * Shows quick-chat emotes over the two sides of a battle. The panel listens for new chat messages,
 * which become faces only when they are quick messages sent in battle. It also listens for
 * messages that set which side is the player's and the left and right screen positions. ShowFace
 * clones the scene-face prefab, lets MainUIQuickChatItem fill and time it, mirrors right-side
 * bubbles, keeps at most one live bubble per side, and converts the stored screen point into
 * panel-local coordinates. The face button slides in when the battle-reading event fires. Clicking
 * it opens a selection grid built once from the fast_chat table. Picking an entry passes its id to
 * ChatModel.CG_SEND_FAST_CHAT and closes the grid.
 */
using UnityEngine;
using Assets.Scripts.manager;
using System.Collections.Generic;


//==========================================================================================
public class MainBuildingLocInfo
{
    /// <summary>
    /// Whether the player's main building is the left one, plus the screen-space point for each
    /// side.
    /// </summary>
    public bool isLeftInMine;
    public Vector3 leftScreenPos;
    public Vector3 rightScreenPos;
}

//==========================================================================================
public partial class MainUIQuickChatPanel : WindowControl
{
    /// <summary>
    /// Message names for incoming data. The handlers cast the first to ChatInfoData, the second to
    /// bool and the last two to Vector2. A non-ChatInfoData message is just ignored, while the bool
    /// and Vector2 casts throw on any other type.
    /// </summary>
    public const string NewMsgEvent = "MainUIQuickChat_NewMsg";
    public const string SetMineInLeft = "MainUIQuickChat_SetMineInLeft";
    public const string SetLeftPos = "MainUIQuickChat_SetLeftPos";
    public const string SetRightPos = "MainUIQuickChat_SetRightPos";


    GameObject faceBtn;


    GameObject selectfaceItem;
    UIGrid selectFaceGrid;
    GameObject sceneFacePrefab;
    GameObject selectPanel;
    /// <summary>
    /// Guards InitSelectPanel so the grid is filled only on the first click.
    /// </summary>
    bool selectPanelInit = false;


    Vector2 leftScreenPos;
    Vector2 RightScreenPos;

    /// <summary>
    /// Decides which side the player's own faces go to; false until SetMineInLeft or
    /// CheckMainBuildingLoc sets it.
    /// </summary>
    bool isMineInLeft = false;

    GameObject curLeftItem;
    GameObject curRightItem;


    public override void Initialize()
    {
        faceBtn = Find("faceBtn") as GameObject;
        faceBtn.SetActive(false);

        selectfaceItem = Find("selectfaceItem") as GameObject;
        sceneFacePrefab = Find("sceneFacePrefab") as GameObject;
        selectFaceGrid = Find("selectFaceGrid") as UIGrid;
        selectPanel = Find("selectPanel") as GameObject;

        UIEventListener.Get(faceBtn).onClick = OnFaceClick;

        // Both positions start at negative screen coordinates, outside the visible area, so faces
        // shown before any position message land off screen.
        leftScreenPos = new Vector2(-1000,-1000);
        RightScreenPos = new Vector2(-1000, -1000);
        Messenger.AddListener<object>(NewMsgEvent, NewMsgCome);
        Messenger.AddListener<object>(SetMineInLeft, SetMineLoc);
        Messenger.AddListener<object>(SetLeftPos, SetLeftScreenPos);
        Messenger.AddListener<object>(SetRightPos, SetRightScreenPos);
        Messenger.AddListener(GameEvent.READ_till_BATTLE_END.ToString(), PlayAnimation);
    }

    void PlayAnimation()
    {
        faceBtn.SetActive(true);
        Vector3 targetPos = faceBtn.transform.localPosition;
        Vector3 startPos = targetPos;
        // The button starts 200 units below its laid-out position, and LeanTween moves it back up
        // over one second.
        startPos.y -= 200;
        faceBtn.transform.localPosition = startPos;
        LeanTween.moveLocal(faceBtn, targetPos, 1);
    }
    void NewMsgCome(object data)
    {
        var info = data as ChatInfoData;
        if (info == null)
            return;
        // Normal chat and messages outside battle are ignored; isMy then picks the side in
        // ShowFace.
        if (info.isQuickMsg == false)
            return;
        if (info.isInBattle == false)
            return;
        ShowFace(info.isMy, info.modelid);
    }

    void SetMineLoc(object data)
    {
        isMineInLeft = (bool)data;
    }

    void SetLeftScreenPos(object data)
    {
        leftScreenPos = (Vector2)data;
    }

    void SetRightScreenPos(object data)
    {
        RightScreenPos = (Vector2)data;
    }

    public override void Dispose()
    {
        Messenger.RemoveListener<object>(NewMsgEvent, NewMsgCome);
        Messenger.RemoveListener<object>(SetMineInLeft, SetMineLoc);
        Messenger.RemoveListener<object>(SetLeftPos, SetLeftScreenPos);
        Messenger.RemoveListener<object>(SetRightPos, SetRightScreenPos);
        Messenger.RemoveListener(GameEvent.READ_till_BATTLE_END.ToString(), PlayAnimation);
    }

    // select face ------------------------------------------------------------------------------
    void OnFaceClick(GameObject obj)
    {
        faceBtn.SetActive(false);
        selectPanel.SetActive(true);
        InitSelectPanel();
    }

    // init select panel ------------------------------------------------------------------------------
    void InitSelectPanel()
    {
        if (selectPanelInit == true)
            return;
        selectPanelInit = true;
        // The table is expected as a Dictionary<int, object> of Fast_chatData; the cast throws
        // otherwise.
        object obj = DATA.GetItemsByFilename("fast_chat");

        Dictionary<int, object> dic = (Dictionary<int, object>)obj;


        var ie = dic.GetEnumerator();
        while (ie.MoveNext())
        {
            Fast_chatData data = (Fast_chatData)ie.Current.Value;
            if (data.id > 100) // 前100表示互相交谈的表情，后面表示快速交谈的表情
            {
                // Each qualifying row becomes an active clone of selectfaceItem parented under the
                // grid.
                var newItem = NGUITools.AddChild(selectFaceGrid.gameObject, selectfaceItem);
                newItem.SetActive(true);
                SetSelectItem(newItem, data);
            }
        }
    }

    // check 
    bool isMainBuilding( Puppet puppet )
    {
        if (puppet == null)
            return false;
        if (puppet.VO == null)
            return false;

        if (puppet.VO.BType != Civil.Const.BForce.MAIN_BUILDING)
            return false;
        return true;
    }

    /// <summary>
    /// Picks sides from the two main buildings: the one with the smaller screen x is left. With
    /// mine at x=200 and the enemy at x=900, isMineInLeft becomes true and leftScreenPos is mine;
    /// with equal x, mine counts as right. It returns false and changes nothing unless both were
    /// found.
    /// </summary>
    bool CheckMainBuildingLoc()
    {
        bool haveMine;
        bool haveEnemy;
        Vector2 mineLoc;
        Vector2 enemyLoc;
        FindMainBuildingLoc(out haveMine, out haveEnemy, out mineLoc, out enemyLoc);
        if (haveMine == false)
            return false;
        if (haveEnemy == false)
            return false;

        if (mineLoc.x < enemyLoc.x)
        {
            isMineInLeft = true;
            leftScreenPos = mineLoc;
            RightScreenPos = enemyLoc;
        }
        else
        {
            isMineInLeft = false;
            RightScreenPos = mineLoc;
            leftScreenPos = enemyLoc;
        }
        return true;
    }

    void FindMainBuildingLoc(out bool findMine, out bool findEnemy, out Vector2 mineLoc, out Vector2 enemyLoc)
    {
        findMine = false;
        findEnemy = false;
        mineLoc = Vector2.zero;
        enemyLoc = Vector2.zero;
        if (SceneManager.Instance == null)
            return;

        // Walks every scene puppet. A main building whose GetHeadScreenPos returns false is
        // skipped. Force.LEFT counts as the player's side and any other force as the enemy. If
        // several buildings share a side, the last in the list wins.
        var puppets = SceneManager.Instance.DO;
        Vector2 middlePos = Vector2.zero;
        for (int i = 0; i < puppets.Count; ++i)
        {
            var puppet = puppets[i];
            if (isMainBuilding(puppet) == false)
                continue;
            if (GetHeadScreenPos(puppet, out middlePos) == false)
                continue;

            if (puppet.VO.BelongForce == Civil.Const.Force.LEFT)
            {
                findMine = true;
                mineLoc = middlePos;
            }
            else
            {
                findEnemy = true;
                enemyLoc = middlePos;
            }
        }
    }

    public void ShowFace(bool isMIne, int modelId)
    {
        // Every call clones sceneFacePrefab as a new child of this panel.
        var boxObj = NGUITools.AddChild(gameObject, sceneFacePrefab);
        boxObj.SetActive(true);

        Vector3 screenPos = Vector3.zero;
        // A face goes to the player's side when isMIne is set, otherwise to the opposite side;
        // right-side faces are turned 180° about Y and get left=false. Example: isMineInLeft false
        // and an enemy message puts the face at leftScreenPos, unmirrored.
        if (isMIne)
        {
            if (isMineInLeft)
            {
                screenPos = new Vector3(leftScreenPos.x, leftScreenPos.y, 0);
                SetSceneFace(true, boxObj, modelId);
                SetLeftItem(boxObj);
            }
            else
            {
                screenPos = new Vector3(RightScreenPos.x, RightScreenPos.y, 0);
                boxObj.transform.localEulerAngles = new Vector3(0, 180, 0);
                SetSceneFace(false, boxObj, modelId);
                SetRightItem(boxObj);
            }
        }
        else
        {
            if (isMineInLeft)
            {
                screenPos = new Vector3(RightScreenPos.x, RightScreenPos.y, 0);
                boxObj.transform.localEulerAngles = new Vector3(0, 180, 0);
                SetSceneFace(false, boxObj, modelId);
                SetRightItem(boxObj);
            }
            else
            {
                screenPos = new Vector3(leftScreenPos.x, leftScreenPos.y, 0);
                SetSceneFace(true, boxObj, modelId);
                SetLeftItem(boxObj);
            }
        }

        // The stored point is in screen space. The main UI camera maps it to world space, and
        // InverseTransformPoint maps that into this panel's local space. Zeroing z keeps the
        // bubble on the UI plane.
        var uiWorldPos = ApplicationGlobal.MainUICamera.ScreenToWorldPoint(screenPos);
        var localPos = this.transform.InverseTransformPoint(uiWorldPos);
        localPos.z = 0;
        boxObj.transform.localPosition = localPos;
    }

    void SetLeftItem( GameObject obj)
    {
        // Only one face per side: a new one destroys the previous one even if its 1.5 s lifetime
        // has not run out.
        if (curLeftItem != null)
            GameObject.Destroy(curLeftItem);
        curLeftItem = obj;
    }

    void SetRightItem(GameObject obj)
    {
        if (curRightItem != null)
            GameObject.Destroy(curRightItem);
        curRightItem = obj;
    }

    void SetSceneFace(bool left, GameObject obj, int modelId)
    {
        // Initialize has to run before SetData, which uses the children it caches.
        MainUIQuickChatItem script = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIQuickChatItem>(obj, string.Empty);
        script.Initialize();
        script.SetData(left, modelId);
    }

    void OnSelectItemClick(GameObject obj)
    {
        // The item's name holds the fast_chat id set in SetSelectItem, so int.Parse recovers it.
        int modelId = int.Parse(obj.name);
        faceBtn.SetActive(true);
        selectPanel.SetActive(false);
        ChatModel.Instance.CG_SEND_FAST_CHAT(modelId);
    }

    void SetSelectItem(GameObject obj, Fast_chatData data)
    {
        obj.name = data.id.ToString();
        UIEventListener.Get(obj).onClick = OnSelectItemClick;

        var sprite = obj.GetComponent<UISprite>();
        string iconName = data.iconName;
        string spName = string.Empty;
        // An empty icon name returns before the sprite is touched, leaving the clone's own sprite.
        if (string.IsNullOrEmpty(iconName))
            return;

        try
        {
            var temp = iconName.Split(new char[] { ';' });
            var prefix = temp[0];
            var strs = temp[1].Split(new char[] { '-' });
            // Only the prefix and the first '-'-part of the middle field are used, giving one
            // static frame; "face_;3-8;12" gives "face_3". A malformed name leaves spName empty,
            // and the sprite is set to that.
            spName = prefix +strs[0];
        }
        catch (System.Exception)
        {
            Debug.LogError("iconName wrong in fast_chat table, "+iconName);
        }
        sprite.spriteName = spName;
    }

}
