/*
 * Runs the friends window, which has four panes (my friends, invitations, recommended players and
 * search results) inside one root, and only one pane is shown at a time. Awake caches every widget
 * by its child path, fills static labels from LS.Str and wires the click handlers. Each Init
 * method hides all panes, shows its own, and rebuilds its CustomList from the matching
 * GlobalData.FriendManager list, or shows a hint when that list is empty. Actions on a friend read
 * the static FriendNewItemControl.selectedObject, and most changes are sent as requests through
 * FriendController.Instance rather than edited here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class FriendViewControl : MonoBehaviour {

    private Transform view;

    /// <summary>
    /// Search-results pane; it shares introduceContainer with the recommendation pane.
    /// </summary>
    private Transform findView;

    private Transform inviteView;

    private Transform friendView;

    private Transform introduceView;

    /// <summary>
    /// Holds the search input plus the search and "change batch" buttons, and is shown with both
    /// the find and the recommendation panes.
    /// </summary>
    private Transform introduceContainer;

    private CustomList friendList;

    private CustomList inviteList;

    private CustomList findList;

    private CustomList introduceList;

    private UIButton btnChat;

    private UIButton btnDelete;

    private UIButton btnFight;

    private UIButton btnSee;

    private UIButton friendInviteBtn;

    private UIButton searchBtn;

    private UIInput searchInput;

    private UIButton friendBtn;

    private UIButton changeBtn;

    private UIButton inviteAcceptBtn;

    private UIButton inviteClearBtn;

    private UIButton friendIntroduceBtn;

    /// <summary>
    /// Badge on the invite tab, visible only while the invite list is non-empty.
    /// </summary>
    private UISprite inviteNumSprite;

    private UILabel labelChange;

    private UILabel labelInput;

    private UILabel labelAkeyAceept;

    private UILabel labelAkeyRefused;

    /// <summary>
    /// Hint label shared by the friend, invite and recommendation panes; it is shown in place of an
    /// empty list.
    /// </summary>
    private UILabel titleInfoLabel;

    private UILabel friendTex;

    private UILabel inviteTex;

    private UILabel introduceTex;

    //介绍界面
    private UILabel introduceLevel;

    private UILabel introduceName;

    private UILabel introduceScore;

    private UILabel introduceVipLevel;

    private UILabel introduceHandle;

    private UILabel myFriendLevel;

    private UILabel myFriendName;

    private UILabel myFriendSocre;

    private UILabel myFriendViplevel;

    private UILabel labelChat;

    private UILabel labelCompare;

    private UILabel labelLook;

    private UILabel labelDelete;

    private UILabel inviteLabel;

    private UILabel friendLabel;

    private UILabel labelTitle;

    private GameObject spriteTitle;

    /// <summary>
    /// Scene object used as the template for recommendation and search rows; each Init call clones
    /// it under this object rather than using it directly.
    /// </summary>
    private GameObject friendIntroducePrefab;

    /// <summary>
    /// Realtime of the last accepted fight request, used by OnFight to ignore repeats within 3
    /// seconds.
    /// </summary>
    private float clickTime = 0;

    private void Awake() {
        // All lookups below use fixed child paths, so renaming a node in the prefab hierarchy
        // makes that lookup return null and the following GetComponent call throw.
        view = transform.FindChild("Root");
        Transform left = view.FindChild("Left");
        spriteTitle = left.FindChild("Sprite_Title").gameObject;
        //介绍界面
        introduceLevel = left.FindChild("IntroduceSprite/Label_level").GetComponent<UILabel>();
        introduceLevel.text = LS.Str("friend_level");
        introduceName = left.FindChild("IntroduceSprite/Label_name").GetComponent<UILabel>();
        introduceName.text = LS.Str("friend_name");
        introduceScore = left.FindChild("IntroduceSprite/Label_score").GetComponent<UILabel>();
        introduceScore.text = LS.Str("friend_score");
        introduceVipLevel = left.FindChild("IntroduceSprite/Label_vip").GetComponent<UILabel>();
        introduceVipLevel.text = LS.Str("friend_vip_level");
        introduceHandle = left.FindChild("IntroduceSprite/Label_handle").GetComponent<UILabel>();
        introduceHandle.text = LS.Str("friend_handle");
        //我的好友界面
        myFriendLevel = left.FindChild("FriendSprite/LabelContainer/Label_level").GetComponent<UILabel>();
        myFriendLevel.text = LS.Str("friend_level");
        myFriendName = left.FindChild("FriendSprite/LabelContainer/Label_name").GetComponent<UILabel>();
        myFriendName.text = LS.Str("friend_name");
        myFriendSocre = left.FindChild("FriendSprite/LabelContainer/Label_score").GetComponent<UILabel>();
        myFriendSocre.text = LS.Str("friend_score");
        myFriendViplevel = left.FindChild("FriendSprite/LabelContainer/Label_vip").GetComponent<UILabel>();
        myFriendViplevel.text = LS.Str("friend_vip_level");

        friendInviteBtn = left.FindChild("TabButtons/InviteButton").GetComponent<UIButton>();
        friendIntroduceBtn = left.FindChild("TabButtons/IntroduceButton").GetComponent<UIButton>();
        friendBtn = left.FindChild("TabButtons/FriendButton").GetComponent<UIButton>();
        inviteNumSprite = friendInviteBtn.transform.FindChild("NumSprite").GetComponent<UISprite>();
        titleInfoLabel = left.FindChild("TitleInfoLabel").GetComponent<UILabel>();
        friendIntroducePrefab = left.FindChild("FriendIntroduceItem").gameObject;

        findView = left.FindChild("FindSprite");
        findList = findView.FindChild("ListContainer/CustomList/ScrollViewContent").GetComponent<CustomList>();
        introduceView = left.FindChild("IntroduceSprite");
        introduceList = introduceView.FindChild("ListContainer/CustomList/ScrollViewContent").GetComponent<CustomList>();
        introduceContainer = left.FindChild("IntroduceContainer");
        searchBtn=introduceContainer.FindChild("FindButton").GetComponent<UIButton>();
        changeBtn = introduceContainer.FindChild("ChangeButton").GetComponent<UIButton>();
        searchInput=introduceContainer.FindChild("Input").GetComponent<UIInput>();
        labelChange = introduceContainer.FindChild("ChangeButton/Label").GetComponent<UILabel>();
        labelChange.text = LS.Str("friend_in_a_batch");
        labelInput = introduceContainer.FindChild("Input/Label").GetComponent<UILabel>();
        labelInput.text = LS.Str("friend_input_nickname");

        inviteView = left.FindChild("InviteSprite");
        inviteList = inviteView.FindChild("ListContainer/CustomList/ScrollViewContent").GetComponent<CustomList>();
        inviteClearBtn = inviteView.FindChild("RefuseButton").GetComponent<UIButton>();
        labelAkeyRefused = inviteView.FindChild("RefuseButton/Label").GetComponent<UILabel>();
        labelAkeyRefused.text = LS.Str("friend_a_refused_to");
        inviteAcceptBtn = inviteView.FindChild("AcceptButton").GetComponent<UIButton>();
        labelAkeyAceept = inviteView.FindChild("AcceptButton/Label").GetComponent<UILabel>();
        labelAkeyAceept.text = LS.Str("friend_a_key_accept");
        inviteLabel = inviteView.FindChild("NumLabel").GetComponent<UILabel>();

        friendView = left.FindChild("FriendSprite");
        friendList = friendView.FindChild("ListContainer/CustomList/ScrollViewContent").GetComponent<CustomList>();

        friendLabel = friendView.FindChild("NumLabel").GetComponent<UILabel>();

        btnChat = friendView.FindChild("Button_Chat").GetComponent<UIButton>();
        labelChat = friendView.FindChild("Button_Chat/Label").GetComponent<UILabel>();
        labelChat.text = LS.Str("friend_private_chat");
        btnDelete = friendView.FindChild("Button_Delete").GetComponent<UIButton>();
        labelDelete = friendView.FindChild("Button_Delete/Label").GetComponent<UILabel>();
        labelDelete.text = LS.Str("friend_delete");
        btnFight = friendView.FindChild("Button_Fight").GetComponent<UIButton>();
        labelCompare = friendView.FindChild("Button_Fight/Label").GetComponent<UILabel>();
        labelCompare.text = LS.Str("friend_compare");
        btnSee = friendView.FindChild("Button_Info").GetComponent<UIButton>();
        labelLook = friendView.FindChild("Button_Info/Label").GetComponent<UILabel>();
        labelLook.text = LS.Str("friend_look_at");

        friendTex = left.FindChild("TabButtons/FriendButton/Label").GetComponent<UILabel>();
        friendTex.text = LS.Str("friend_mine");
        inviteTex = left.FindChild("TabButtons/InviteButton/Label").GetComponent<UILabel>();
        inviteTex.text = LS.Str("friend_invite");
        introduceTex = left.FindChild("TabButtons/IntroduceButton/Label").GetComponent<UILabel>();
        introduceTex.text = LS.Str("friend_introduce");

        labelTitle = this.transform.FindChild("Root/CommonWindow/Label_Title").GetComponent<UILabel>();
        labelTitle.text = LS.Str("friend_title");

        // The hint stays hidden until an Init method finds its list empty.
        titleInfoLabel.gameObject.SetActive(false);
        UIEventListener.Get(inviteClearBtn.gameObject).onClick += OnClickClear;
        UIEventListener.Get(inviteAcceptBtn.gameObject).onClick += OnClickeAccept;

        //页签切换按钮.
        UIEventListener.Get(friendInviteBtn.gameObject).onClick += OnClickFriendInvite;
        UIEventListener.Get(friendBtn.gameObject).onClick += OnClickFriendList;
        UIEventListener.Get(friendInviteBtn.gameObject).onClick += OnClickInviteList;
        UIEventListener.Get(friendIntroduceBtn.gameObject).onClick += OnChangIntroduce;
        // The recommendation tab and the change-batch button share one handler, so both only ask
        // the server for a new batch.
        UIEventListener.Get(changeBtn.gameObject).onClick += OnChangIntroduce;
        UIEventListener.Get(searchBtn.gameObject).onClick += OnClickSearch;
        UIEventListener.Get(btnChat.gameObject).onClick += OnChat;
        UIEventListener.Get(btnDelete.gameObject).onClick += OnDelete;
        UIEventListener.Get(btnFight.gameObject).onClick += OnFight;
        UIEventListener.Get(btnSee.gameObject).onClick += OnSee;
    }

    /// <summary>
    /// Shows the current count over the cap, e.g. 12 friends with a cap of 50 gives "12/50".
    /// </summary>
    public void UpdateFriendNum() {
        friendLabel.text = GlobalData.FriendManager.FriendList.Count + "/" + GlobalData.FriendManager.MaxFriendNum;
    }

    /// <summary>
    /// Only sends the recommendation request; this method does not switch panes, so the pane change
    /// has to come from a later InitIntroduceList call.
    /// </summary>
    private void OnChangIntroduce(GameObject go) {
        FriendController.Instance.CG_FRIEND_RECOMMEND();
    }

    /// <summary>
    /// Refreshes the friend rows from the ordered list without touching pane visibility, then
    /// selects row 0 so the action buttons have a target.
    /// </summary>
    public void UpdateFriend() {
        if (GlobalData.FriendManager.FriendOrderList == null) {
            return;
        }
        friendList.UpdateData(GlobalData.FriendManager.FriendOrderList);
        //默认加载第一个.
        BaseCustomItem[] items = this.friendList.GetItemList();
        if (items != null && items.Length > 0 && items[0] !=null) {
            FriendNewItemControl frc = (FriendNewItemControl)items[0];
            frc.Selected();
        }
    }

    private void UpdateFriendListState() {
        if (!view.gameObject.activeInHierarchy) { return; }
        friendList.UpdateData();
    }

    /// <summary>
    /// Rebuilds the friend pane and keeps the previous selection where possible, clamping
    /// FriendNewItemControl.selectedIndex into range. For example, with 3 friends an index of 5
    /// becomes 2 and an index of -1 becomes 0.
    /// </summary>
    public void UpdateFriendList() {
        InitFriendList();
        int num = GlobalData.FriendManager.FriendList.Count;
        // With no friends there is no row to select.
        if (num <= 0) { return; }
        int index = FriendNewItemControl.selectedIndex;
        index = index >= num ? num - 1 : index;
        index = index < 0 ? 0 : index;
        BaseCustomItem[] items = this.friendList.GetItemList();
        if (items.Length > index) {
            ((FriendNewItemControl)items[index]).Selected();
        }
    }

    /// <summary>
    /// Refreshes whichever panes are visible. When the invite pane is hidden, only its badge and
    /// counter are updated, so the pane the user is viewing does not change.
    /// </summary>
    public void UpdateInviteList() {
        if (this.inviteView.gameObject.activeInHierarchy) {
            InitInviteList();
        } else {
            UpdateInviteNum();
        }
        if (this.findView.gameObject.activeInHierarchy) {
            InitFindView();
        }
        if (this.introduceView.gameObject.activeInHierarchy) {
            InitIntroduceList();
        }
    }

    /// <summary>
    /// 添加好友，取消.
    /// </summary>
    /// <param name="arg1"></param>
    public void OnAddFriend(string arg1) {
        // Only the first active pane in this order is rebuilt, and activeSelf ignores whether the
        // window root itself is active.
        if (this.inviteView.gameObject.activeSelf) {
            InitInviteList();
        } else if (this.introduceView.gameObject.activeSelf) {
            InitIntroduceList();
        } else if (this.findView.gameObject.activeSelf) {
            InitFindView();
        } else if (this.friendView.gameObject.activeSelf) {
            InitFriendList();
        }
    }

    /// <summary>
    /// Shows the recommendation pane. An empty list clears the rows and shows the hint; otherwise a
    /// fresh row template is cloned from friendIntroducePrefab for SetData.
    /// </summary>
    public void InitIntroduceList() {
        HideAllView();
        this.introduceView.gameObject.SetActive(true);
        this.introduceContainer.gameObject.SetActive(true);
        spriteTitle.SetActive(true);
        if (GlobalData.FriendManager.IntroduceList.Count <= 0) {
            introduceList.SetData(null);
            this.titleInfoLabel.gameObject.SetActive(true);
            titleInfoLabel.text = string.Empty;
            titleInfoLabel.text = LS.Str("friend_introduce_hit");
            return;
        }
        this.titleInfoLabel.gameObject.SetActive(false);
        // Each call adds a new active clone under this object and gives it a
        // FriendIntroduceControl before handing it to the list as the row template.
        GameObject go = NGUITools.AddChild(this.gameObject, friendIntroducePrefab);
        go.SetActive(true);
        go.AddComponent<FriendIntroduceControl>();
        introduceList.SetData(GlobalData.FriendManager.IntroduceList, go);
    }
    /// <summary>
    /// 搜索好友.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickSearch(GameObject go) {
        // An empty input does not send a request; it plays the tip sound and shows an error
        // tooltip instead.
        if (searchInput.value.Length > 0) {
            FriendController.Instance.CG_FRIEND_FIND(searchInput.value);
        } else {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_GameLabelConstant_44"));
        }
    }

    /// <summary>
    /// Same layout as the recommendation pane but driven by PlayerList, the search results; an
    /// empty result only clears the rows and shows no hint.
    /// </summary>
    public void InitFindView() {
        HideAllView();
        spriteTitle.SetActive(true);
        this.findView.gameObject.SetActive(true);
        this.introduceContainer.gameObject.SetActive(true);
        if (GlobalData.FriendManager.PlayerList.Count <= 0) {
            this.findList.SetData(null);
            return;
        }
        GameObject go = NGUITools.AddChild(this.gameObject, friendIntroducePrefab);
        go.SetActive(true);
        go.AddComponent<FriendIntroduceControl>();
        findList.SetData(GlobalData.FriendManager.PlayerList, go);
    }

    /// <summary>
    /// Also hides the search container; callers re-enable only what their pane needs.
    /// </summary>
    private void HideAllView() {
        this.friendView.gameObject.SetActive(false);
        this.findView.gameObject.SetActive(false);
        this.inviteView.gameObject.SetActive(false);
        this.introduceView.gameObject.SetActive(false);
        this.introduceContainer.gameObject.SetActive(false);
    }

    private void OnClickFriendInvite(GameObject go) {
        HideAllView();
        this.inviteView.gameObject.SetActive(true);
        // The invite pane is the only pane shown with the title sprite hidden.
        spriteTitle.SetActive(false);
        InitInviteList();
    }

    private void OnClickInviteList(GameObject go) {
        InitInviteList();
    }

    /// <summary>
    /// Rebuilds invite rows without changing which pane is visible; callers such as
    /// OnClickFriendInvite make the pane visible first.
    /// </summary>
    public void InitInviteList() {
        List<FriendInviteData> list = GlobalData.FriendManager.InviteList;
        UpdateInviteNum();
        if (list.Count <= 0) {
            this.inviteList.SetData(null);
            this.titleInfoLabel.gameObject.SetActive(true);
            titleInfoLabel.text = string.Empty;
            titleInfoLabel.text = LS.Str("friend_invite_hint");
            return;
        }
        this.titleInfoLabel.gameObject.SetActive(false);
        // The row template is loaded by path on every rebuild; AddMissingComponent attaches
        // FriendInviteItemControl only if the loaded object lacks it.
        GameObject prefab = ResourceLoader.Instantiate(ResPath.FriendPrefabPath + "FriendInviteItemSprite", gameObject);
        prefab.AddMissingComponent<FriendInviteItemControl>();
        this.inviteList.SetData(list, prefab);
    }

    private void UpdateInviteNum() {
        List<FriendInviteData> list = GlobalData.FriendManager.InviteList;
        this.inviteNumSprite.gameObject.SetActive(list.Count > 0);
        // The counter always shows a fixed denominator of 40, e.g. 3 invites gives "3/40".
        this.inviteLabel.text = list.Count + "/40";
    }

    private void OnClickClear(GameObject go) {
        if (GlobalData.FriendManager.InviteList.Count > 0) {
            FriendController.Instance.CG_FRIEND_CLEAR_ADD_LIST();
        } else {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_FriendNewViewControl_0"));
        }
    }

    /// <summary>
    /// The full-friend-list check comes first, so with a full list the user sees the full message
    /// even when invites are pending.
    /// </summary>
    private void OnClickeAccept(GameObject go) {
        int friendCounnt = GlobalData.FriendManager.FriendList.Count;
        if (friendCounnt >= GlobalData.FriendManager.MaxFriendNum) {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("friend_full_hint"));
        } else if (GlobalData.FriendManager.InviteList.Count > 0) {
            FriendController.Instance.CG_FRIEND_APPLY_AGREE_ALL();
        } else {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("friend_null_invite"));
        }
    }

    /// <summary>
    /// Coroutine that waits one frame, then builds the friend pane, marks the friend tab's toggle
    /// as selected and selects the first row.
    /// </summary>
    public IEnumerator InitViewControl() {
        yield return null;
        InitFriendList();
        this.friendBtn.GetComponent<UIToggle>().value = true;
        SetFriendData();
    }

    /// <summary>
    /// Selects row 0 if one exists. If that row has no data, it asks for recommendations instead.
    /// </summary>
    private void SetFriendData() {
        BaseCustomItem[] items = this.friendList.GetItemList();
        if (items == null || items.Length < 1) {
            return;
        }
        FriendNewItemControl ctrl = (FriendNewItemControl)items[0];
        if (ctrl == null) {
            return;
        }
        ctrl.Selected();
        if (ctrl.ItemData == null) {
            FriendController.Instance.CG_FRIEND_RECOMMEND();
        }
    }

    private void OnClickFriendList(GameObject go) {
        InitFriendList();
    }

    /// <summary>
    /// 初始化好友列表.
    /// </summary>
    public void InitFriendList() {
        HideAllView();
        this.friendView.gameObject.SetActive(true);
        spriteTitle.SetActive(true);
        // The rows come from FriendOrderList, but the counter below uses FriendList.Count.
        List<FriendItemData> list = GlobalData.FriendManager.FriendOrderList;
        if (list.Count > 0) {
            GameObject prefab = ResourceLoader.Instantiate(ResPath.FriendPrefabPath + "FriendSpriteItem", gameObject);
            prefab.AddMissingComponent<FriendNewItemControl>();
            this.friendList.SetData(list, prefab);
            this.titleInfoLabel.gameObject.SetActive(false);
        } else {
            this.friendList.SetData(null);
            this.titleInfoLabel.gameObject.SetActive(true);
            titleInfoLabel.text = string.Empty;
            titleInfoLabel.text = LS.Str("friend_my_hint");
        }
        // Also refreshes the friend counter and the invite badge, because this method is used as
        // the entry point whenever the friend pane is shown.
        this.friendLabel.text = GlobalData.FriendManager.FriendList.Count + "/" + GlobalData.FriendManager.MaxFriendNum;
        int num = GlobalData.FriendManager.InviteList.Count;
        this.inviteNumSprite.gameObject.SetActive(num > 0);
    }

    private void OnSee(GameObject go) {
        if (FriendNewItemControl.selectedObject != null) {
            AudioManager.Play(AudioEnum.Audio_First_Window);
            // The panel that opens learns which player to show from LookPlayerId, so this value
            // must be set before OpenWindow.
            GlobalData.FriendManager.LookPlayerId = FriendNewItemControl.selectedObject.ItemData.PlayerId;
            WindowStack.Instance.OpenWindow(WindowResId.FriendStrategosPanel);
        }
    }

    private void OnFight(GameObject go) {
        // The sound plays on every click, including throttled ones.
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        //这里加了点击限制，防止一直点
        if (Time.realtimeSinceStartup - clickTime < 3) {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrWithCharp("file_cs_PopupPlus_0"));
            return;
        }
        // The timestamp is updated before the selection check, so a click with no friend selected
        // still starts a new 3-second window.
        clickTime = Time.realtimeSinceStartup;
        if (FriendNewItemControl.selectedObject != null) {
            FriendController.Instance.CG_FRIEND_PVP(FriendNewItemControl.selectedObject.ItemData.PlayerId);
        }
    }

    private void OnDelete(GameObject go) {
        if (FriendNewItemControl.selectedObject != null) {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            // The friend's name is put in place of the "xxxx" marker in the localized confirmation
            // text.
            string deleteFriend = GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_54"), "xxxx", FriendNewItemControl.selectedObject.ItemData.PlayerName);
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(deleteFriend, OnCertainDelete);
        }
    }

    private void OnCertainDelete() {
        // Reads the selection when the user confirms rather than when the dialog opened, so a
        // selection changed in between removes the newly selected friend.
        FriendController.Instance.CG_FRIEND_REMOVE(FriendNewItemControl.selectedObject.ItemData.PlayerId);
    }

    private void OnChat(GameObject go) {
        if (FriendNewItemControl.selectedObject != null) {
            AudioManager.Play(AudioEnum.Audio_Popup_Window);
            // The cast result is used directly, so OpenWindow must return a ChatPanel for this
            // window id.
            ChatPanel chat = WindowStack.Instance.OpenWindow(WindowResId.ChatPanel) as ChatPanel;
            chat.SetPlayerData(FriendNewItemControl.selectedObject.ItemData.PlayerId, FriendNewItemControl.selectedObject.ItemData.PlayerName);
        }
    }
}
