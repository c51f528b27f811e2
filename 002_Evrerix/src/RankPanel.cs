/*
 * Hosts the ranking window. Initialize attaches a RankSingleControl to the same object, hands it
 * this panel and initializes it, then wires the help and back buttons and the RankEvent.Event1
 * listener. Each time the panel is enabled, the control resets to the first board. Clicking a
 * player row broadcasts Event1, which opens the chat select window for that player.
 */
using UnityEngine;

public class RankPanel : DomamolDialogBase
{
    public  UIButton helpBtn;
    private UIButton backBtn;
    private UILabel labelTitle;
    private RankSingleControl singleControl;

    protected override void OnEnable()
    {
        // Assumes Initialize has already created singleControl; otherwise this line throws
        // NullReferenceException.
        base.OnEnable();
        singleControl.SetRankView();
    }

    protected override void Initialize()
    {
        base.Initialize();

        // singleControl must receive panel before its Initialize runs, because that method looks
        // every widget up through panel.Find.
        singleControl = GameObjectUtility.GetIfNotAdd<RankSingleControl>(this.gameObject);
        singleControl.panel = this;
        singleControl.Initialize();

        helpBtn = Find("HelpButton") as UIButton;
        backBtn = Find("Button_Back") as UIButton;
        labelTitle = Find("Label_Title") as UILabel;
        labelTitle.text = LS.Str("rankinglist_title");

        UIEventListener.Get(helpBtn.gameObject).onClick += OnClickHelp;
        UIEventListener.Get(backBtn.gameObject).onClick += OnClickBack;
        Messenger.AddListener(RankEvent.Event1.ToString(), ShowPlayerInfo);
    }

    void ShowPlayerInfo(object arg1, object arg2)
    {
        ChatSelectPanel panel = WindowStack.Instance.OpenWindow(WindowResId.ChatSelectPanel,this)as ChatSelectPanel;
        // arg1 must be a boxed long and arg2 a string, because the unbox and cast require exact
        // types; RankSingleItem broadcasts PlayerId and PlayerName.
        panel.UpdataView((long)arg1, (string)arg2, true);
    }

    /// <summary>
    /// This panel's listener and its board control's are removed here; base.Dispose is not called.
    /// </summary>
    protected override void Dispose()
    {
        Messenger.RemoveListener(RankEvent.Event1.ToString(), ShowPlayerInfo);
        singleControl.Dispose();
    }

    void OnClickBack(GameObject go)
    {
        Close();
    }
    void OnClickHelp(GameObject go)
    {
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
		WindowStack.Instance.OpenWindow(WindowResId.RankHelpPanel,this);
    }

}
