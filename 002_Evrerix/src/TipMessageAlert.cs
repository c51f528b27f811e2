/*
 * Drives a modal tip window that shows a message with one button or two and plays a warning sound
 * when it opens. A click hides the window and then runs the callback tied to the pressed button.
 * Initialize must run first: it resolves the label, frames and button groups, loads the default
 * captions and wires the three click handlers. Setting TipType hides both button groups, resizes
 * the frames and reveals the group for the chosen layout. The Show methods keep callbacks in
 * fields that later clicks read, so opening the window again replaces any pending callbacks.
 */
using UnityEngine;
[CustomLuaClass]
/// <summary>
/// 提示信息窗口（包括错误信息提示/确认操作）
/// </summary>
public class TipMessageAlert : WindowControl
{
    #region UI变量定义
    UILabel contentLabel;
    UIWidget frame;                                                     //边框
    UIWidget inframe;

    UnityEngine.GameObject SingleBtnSprite;
    UnityEngine.GameObject TwoButtonSprite;

    private string ensureStr = string.Empty;
    private string cancelStr = string.Empty;
    private string rechargeStr = string.Empty;
    private TipWindownType tipType;
    #endregion

    #region 变量
    private UIButton firstBtn = null;
    private UILabel firstBtnLabel = null;
    private UIButton secondBtn = null;
    private UILabel secondBtnLabel = null;
    private UIButton singleBtn = null;
    private UILabel singleBtnLabel = null;
    #endregion

    #region 事件
    //处理数据回调事件
    System.Action firstCall_back = null;
    /// <summary>
    /// Each field is overwritten by the next Show call and read only by its button's click handler;
    /// call_back belongs to the single button.
    /// </summary>
    System.Action secondCall_back = null;
    System.Action call_back = null;
    #endregion

    public TipMessageAlert()
    {

    }
    #region 属性
    public TipWindownType TipType
    {
        set
        {
            tipType = value;
            // Hiding both groups first keeps just one group visible after a layout switch; NON
            // resizes the frames but shows neither group.
            HideAll();
            ShowGameObject(value);
        }
        get
        {
            return tipType;
        }
    }
    #endregion

    #region 生命周期
    protected override void OnEnable()
    {
        base.OnEnable();
    }
    public override void Initialize()
    {
        base.Initialize();
        contentLabel = Find("Content_Label") as UILabel;
        // The labels and buttons are cast directly, while the two frames are found as GameObjects
        // and their UIWidget taken from them.
        frame = (Find("TipBackLeft")as UnityEngine.GameObject).GetComponent<UIWidget>();
        inframe = (Find("TipBackground")as UnityEngine.GameObject).GetComponent<UIWidget>();

        SingleBtnSprite = Find("SingleSprite")as UnityEngine.GameObject;
        TwoButtonSprite = Find("TwoSprite")as UnityEngine.GameObject;
        // ensureStr and cancelStr become the default captions used by the shorter Show overloads.
        ensureStr = LS.StrFromXml("file_cs_TipWinControl_0");
        cancelStr = LS.StrFromXml("file_cs_TipWinControl_1");
        rechargeStr = LS.StrFromXml("file_cs_TipWinControl_2");
        #region 初始化UI
        singleBtn = Find("SingleButton") as UIButton;
        singleBtnLabel = Find("SingleButton_Label") as UILabel;

        firstBtn = Find("FirstButton") as UIButton;
        firstBtnLabel = Find("FirstButton_Label") as UILabel;

        secondBtn = Find("SecondButton") as UIButton;
        secondBtnLabel = Find("SecondButton_Label") as UILabel;

        // Each Initialize call adds another subscription, so a second call would run every handler
        // twice per click.
        UIEventListener.Get(singleBtn.gameObject).onClick += OnClick;
        UIEventListener.Get(firstBtn.gameObject).onClick += OnFirstClick;
        UIEventListener.Get(secondBtn.gameObject).onClick += OnSecondClick;
        #endregion
    }
    #region 显示相关的方法
    private void ShowGameObject(TipWindownType value)
    {
        switch (value)
        {
            case TipWindownType.NON:
                // Arguments are frame width and height, then inner frame width and height; the
                // two-button layout is taller, 350 against 200.
                SetFrameObjectSize(612, 200, 610, 190);
                break;
            case TipWindownType.SINGLE_BUTTON:
                SetFrameObjectSize(612, 200, 600, 190);
                SingleBtnSprite.gameObject.SetActive(true);
                break;
            case TipWindownType.TWO_BUTTON:
                SetFrameObjectSize(612, 350, 600, 340);
                TwoButtonSprite.gameObject.SetActive(true);
                break;
        }
    }
    private void SetFrameObjectSize(int frameWidth, int frameHeight, int inFrameWidth, int inFrameHeight)
    {
        frame.width = frameWidth;
        frame.height = frameHeight;
        inframe.width = inFrameWidth;
        inframe.height = inFrameHeight;
    }
    private void HideAll()
    {
        SingleBtnSprite.gameObject.SetActive(false);
        TwoButtonSprite.gameObject.SetActive(false);
    }

    #endregion
    /// <summary>
    /// 按钮个数是1个的时候的用法
    /// </summary>
    public void ShowSingleButtonWin(string content, System.Action action = null)
    {
        this.ShowSingleButtonWin(content, action, ensureStr);
    }
    public void ShowSingleButtonWin(string content, System.Action action, string btnName)
    {
        AudioManager.Play(AudioEnum.Audio_Warn_Tips);
        this.gameObject.SetActive(true);
        TipType = TipWindownType.SINGLE_BUTTON;
        contentLabel.text = content;
        singleBtnLabel.text = btnName;
        // Replaces any earlier single-button callback; with a null action the button just closes
        // the window.
        this.call_back = action;
    }
    #region 按钮点击事件
    void OnClick(UnityEngine.GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        // The window hides before the callback runs, so a callback that opens this window again
        // leaves it shown.
        this.gameObject.SetActive(false);
        if (this.call_back != null)
        {
            this.call_back();
        }
    }
    #endregion
    /// <summary>
    /// 按钮个数是2个的时候的用法
    /// </summary>
    public void ShowTwoButtonWin(string content)
    {
        // Default captions and font size 30 with no callbacks, so either button only closes the
        // window.
        ShowTwoButtonWin(content, null, null, ensureStr, cancelStr, 30);
    }
    public void ShowTwoButtonWin(string content, System.Action firstaction)
    {
        this.ShowTwoButtonWin(content, firstaction, null, ensureStr, cancelStr, 30);
    }
    /// <summary>
    /// 点击“确认”执行firstaction,点击“取消”执行secondaction
    /// </summary>
    /// <param name="firstaction">“确认”操作处理回调</param>
    /// <param name="secondaction">“取消”操作处理回调</param>
    public void ShowTwoButtonWin(string content, System.Action firstaction, System.Action secondaction)
    {
        ShowTwoButtonWin(content, firstaction, secondaction, ensureStr, cancelStr, 30);
    }
    /// <summary>
    /// Captions and callbacks are crossed: FirstButton shows btnName2 and runs secondaction, while
    /// SecondButton shows btnName1 and runs firstaction. With the defaults, ensureStr therefore
    /// sits on SecondButton and cancelStr on FirstButton.
    /// </summary>
    public void ShowTwoButtonWin(string content, System.Action firstaction, System.Action secondaction, string btnName1, string btnName2, int fontSize)
    {
        AudioManager.Play(AudioEnum.Audio_Warn_Tips);
        this.gameObject.SetActive(true);
        TipType = TipWindownType.TWO_BUTTON;
        contentLabel.text = content;
        // Font size is set only here, so a later single-button window keeps whatever size the last
        // two-button call left.
        contentLabel.fontSize = fontSize;
        firstBtnLabel.text = btnName2;
        secondBtnLabel.text = btnName1;
        this.firstCall_back = secondaction;
        this.secondCall_back = firstaction;
    }
    #region 按钮点击事件
    void OnFirstClick(UnityEngine.GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        this.gameObject.SetActive(false);
        if (this.firstCall_back != null)
        {
            this.firstCall_back();
        }
    }
    private void OnSecondClick(UnityEngine.GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        this.gameObject.SetActive(false);
        if (this.secondCall_back != null)
        {
            this.secondCall_back();
        }
    }
    #endregion
    public void AlertError(object errorCode)
    {
        // errorCode goes through Convert.ToInt16, so a value that does not fit a 16-bit integer
        // throws before the window opens. For example, the int 1001 becomes short 1001, and its
        // text is shown with the default caption and no callback.
        ShowSingleButtonWin(ErrorInfo.GetInfo(System.Convert.ToInt16(errorCode)), null);
    }
    #endregion
    public override void Dispose()
    {
    }
}
