/*
 * Drives one escort stage button. Awake caches the widgets, hides the lock and selection marks,
 * and registers the click handler. UpdataData stores the stage id, its index and its open level,
 * and shows the lock when the player's level is below that open level. A click reports the stage
 * to ParControl.SetReward, so ParControl must be set before data arrives or the button is clicked.
 */
using UnityEngine;

public class EscortItem : MonoBehaviour {

    // 当前ID
    private int currentId;

    // 当前索引
    private int currentIndex;

    // 当前等级
    private int openLevel;

    /// <summary>
    /// Lets only the first data update of the stage at index 1 select that stage.
    /// </summary>
    private bool isFirst;

    // 是否锁住
    private UISprite spriteLock;

    // 等级遮罩
    private UISprite spriteMask;

    // 是否选中
    public UISprite spriteSelect;

    // 等级
    private UILabel openLevelTex;

    public EscortVo escortVo;

    public EscortPanel ParControl;

    void Awake() {      
        InitUI();
    }

    void InitUI() {

        spriteLock = transform.Find("Sprite_Lock").GetComponent<UISprite>();
        openLevelTex = transform.Find("Open_Level").GetComponent<UILabel>();
        spriteMask = transform.Find("Sprite_mask").GetComponent<UISprite>();
        spriteSelect = transform.Find("Sprite_select").GetComponent<UISprite>();
        SetBtnSate(false);
        spriteSelect.gameObject.SetActive(false);
        isFirst = true;
        UIEventListener.Get(this.gameObject).onClick += OnEscortMap;       
    }

    public void UpdataData(EscortVo data, int index) {
        // Null data leaves the previous state unchanged.
        if (data == null)
        {
            return;
        }
        currentIndex = index;
        escortVo = data;
        int level = GlobalData.PlayerVo.Level;
        currentId = escortVo.escortBattleModelId;  
        openLevel = escortVo.openLeve;

        // Selects stage 1 by default on its first update; later updates do not reselect it.
        if (isFirst && currentIndex ==1) {
            ParControl.SetReward(currentId,currentIndex,openLevel);
            isFirst = false;
        }   

        // A level equal to openLeve already unlocks the stage.
        if (level >= escortVo.openLeve)
        {
            SetBtnSate(false);
        }
        else
        {
            SetBtnSate(true);
            openLevelTex.text = LS.Str("escort_open_level") + escortVo.openLeve.ToString();
        }
    }

    /// <summary>
    /// true shows the mask, the lock and the level label together; false hides all three.
    /// </summary>
    void SetBtnSate(bool enabled) {
        spriteMask.gameObject.SetActive(enabled);
        spriteLock.gameObject.SetActive(enabled);
        openLevelTex.gameObject.SetActive(enabled);
    }

    private void OnEscortMap(GameObject go) {
        ParControl.SetReward(currentId,currentIndex,openLevel);
    }
}
