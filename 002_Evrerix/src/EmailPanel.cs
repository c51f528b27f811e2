/*
 * Runs the mail dialog. Initialize finds its widgets, attaches a detail view to the content panel,
 * hides that view, and starts OnInitEmail, which builds one row per stored mail, newest first.
 * emailDic maps each mail Guid to its row transform and is shared by loading, OnPushEmail and
 * OnDeleteEmail. Those two handlers update the rows after the mail manager's data has changed.
 * Clicking a row opens its details and sends a Read operation if the mail is new.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Civil.Data.Email;

/// <summary>
/// 邮件模块
/// </summary>
public class EmailPanel : JallavanDialogBase
{

    private GameObject emailsContainer;
    private GameObject transPanelEmailContent;
    private UIButton transBtnClose;
    private UILabel labelNullHint;
    private UILabel labelTitle;
    private GameObject panelEmailContent;
    /// <summary>
    /// 邮件集合
    /// </summary>
    private Dictionary<long, Transform> emailDic;

    protected override void Initialize()
    {
        base.Initialize();

        this.transPanelEmailContent = this.Find("PanelEmailContent") as GameObject;
        this.transBtnClose = this.Find("Button_Back") as UIButton;
        this.emailsContainer = this.Find("Grid") as GameObject;
        this.labelNullHint = this.Find("LabelNullHint") as UILabel;
        this.labelTitle = this.Find("Label_Title") as UILabel;
        this.labelNullHint.text = LS.Str("email_null_hint");
        this.labelTitle.text = LS.Str("email_title");

        // Looks up the same object as transPanelEmailContent, under a second field.
        this.panelEmailContent = this.Find("PanelEmailContent") as GameObject;
        // panel is assigned before Initialize because the detail view finds its widgets through
        // this panel.
        var emailContent = this.panelEmailContent.AddComponent<EmailContentControl>();
        emailContent.panel = this;
        emailContent.Initialize();
        this.transPanelEmailContent.SetActive(false);
        UIEventListener.Get(this.transBtnClose.gameObject).onClick = this.OnCloseEmailModule;
        // Created before the coroutine starts, because OnInitEmail uses it from its first step.
        this.emailDic = new Dictionary<long, Transform>();
        // The coroutine runs at once up to its first yield, so the first row exists when
        // Initialize returns.
        StartCoroutine(OnInitEmail());
    }

    /// <summary> 删除邮件 </summary>
    public void OnDeleteEmail(long id)
    {
        // A null result means the manager no longer holds the mail, so the row is removed;
        // otherwise the row is only refreshed.
        EmailData vo = GlobalData.EmailMng.GetEmailById(id);
        if (null == vo)
        {
            // 如果在查看这封邮件的详细信息，将详细信息界面关闭
            transPanelEmailContent.SetActive(false);
            transPanelEmailContent.GetComponent<EmailContentControl>().DeleteGoods();
            // Requires a row for id; an id missing from emailDic throws KeyNotFoundException.
            GameObject.Destroy(this.emailDic[id].gameObject);
            this.emailsContainer.GetComponent<UIGrid>().RemoveChild(this.emailDic[id]);
            this.emailDic.Remove(id);
            // The empty-list hint reappears when the last row goes away.
            this.labelNullHint.gameObject.SetActive(emailDic.Count == 0);
        }
        else
        {
            // 更新列表, 阅读又没有领取的将状态改为已阅读
            this.emailDic[id].GetComponent<EmailItem>().UpdateUI();
        }
    }

    void OnCloseEmailModule(GameObject go)
    {
        Close();
    }

    public void OnPushEmail(object id, object removedId)
    {
        // id and removedId must be boxed longs; a boxed int would make these casts throw
        // InvalidCastException.
        EmailData vo = GlobalData.EmailMng.GetEmailById((long)id);
        string EmailItemPath = Path.GetFileNameWithoutExtension(ResPath.EmailItem);
        GameObject goEmail = ResourceLoader.Instantiate(ResPath.EmailItem, emailsContainer);
        EmailItem email = goEmail.AddComponent<EmailItem>();
        email.Properties = vo;
        email.UpdateUI();
        goEmail.name = vo.Guid.ToString();
        UIEventListener.Get(goEmail).onClick = ReadEmail;
        // Add throws if a row for this Guid already exists.
        this.emailDic.Add(vo.Guid, goEmail.transform);
        // If removedId has a row, that row is destroyed and taken out of both the grid and the
        // dictionary.
        if (this.emailDic.ContainsKey((long)removedId))
        {
            GameObject.Destroy(this.emailDic[(long)removedId].gameObject);
            this.emailsContainer.GetComponent<UIGrid>().RemoveChild(this.emailDic[(long)removedId]);
            this.emailDic.Remove((long)removedId);

        }
        this.emailsContainer.GetComponent<UIGrid>().repositionNow = true;
        this.labelNullHint.gameObject.SetActive(emailDic.Count == 0);
    }

    /// <summary> 初始化邮件 </summary>
    public IEnumerator OnInitEmail()
    {
        List<EmailData> emails = GlobalData.EmailMng.GetEmails();
        this.labelNullHint.gameObject.SetActive(emails.Count == 0);
        // 排序
        emails.Sort(delegate(EmailData aEmailData, EmailData bEmailData)
          {
              // Sorts in descending order of MillisecondDate, so a mail at 2000 comes before one
              // at 1000.
              return bEmailData.MillisecondDate.CompareTo(aEmailData.MillisecondDate);
          }
        );
        for (var i = 0; i < emails.Count; i++)
        {
            EmailData email = emails[i];
            // A mail that already has a row shows in it as now held (a push during loading is not shown twice).
            if (emailDic.ContainsKey(email.Guid))
            {
                EmailItem row = emailDic[email.Guid].GetComponent<EmailItem>();
                row.Properties = email;
                row.UpdateUI();
                continue;
            }

            string EmailItemPath = Path.GetFileNameWithoutExtension(ResPath.EmailItem);
            GameObject goEmail = ResourceLoader.Instantiate(ResPath.EmailItem, emailsContainer);
            EmailItem entity = goEmail.AddComponent<EmailItem>();
            entity.Properties = email;
            entity.UpdateUI();
            entity.CheckDate();
            goEmail.name = email.Guid.ToString();
            // The click handler is added with += here, but OnPushEmail assigns it with =.
            UIEventListener.Get(goEmail).onClick += ReadEmail;
            this.emailDic.Add(email.Guid, goEmail.transform);
            // Yields after rows 0, 2, 4 and so on, so five mails are spread over three frames.
            if (i % 2 == 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // The grid is repositioned once, after all rows exist, and AfterComplete follows.
        this.emailsContainer.GetComponent<UIGrid>().repositionNow = true;
        this.AfterComplete();
        yield return null;
    }

    /// <summary>
    /// go is the clicked row; its EmailItem supplies the mail, which is shown before any Read
    /// request is sent.
    /// </summary>
    void ReadEmail(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        EmailData vo = go.GetComponent<EmailItem>().Properties;
        transPanelEmailContent.GetComponent<EmailContentControl>().Show(vo);
        if (vo.State == EmailState.New)
        {
            EmailController.Instance.CG_EMAIL_DELETE(vo.Guid, (int)EmailOpType.Read);
        }
    }
}
