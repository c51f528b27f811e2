/*
 * Turns the server's mail packets into EmailData objects held in GlobalData.EmailMng and keeps the
 * open EmailPanel and the main screen's red dot in step with them. A full list or refresh rebuilds
 * the store, then removes panel rows whose mail is gone and starts the panel's redraw. A push adds
 * each new mail in place of the one the server removed, and a delete answer either removes a mail
 * or marks it read. Every change ends with Red, with true after new mail arrives and false after
 * the mail list or a mail's state changes.
 */
namespace Civil.Data.Email
{
    /// <summary>
    /// The mails' requests and answers: the mail list (and its refresh), a new mail, a mail read or claimed and
    /// deleted fill EmailManager and redraw the open mail window and the main screen's mail dot. Init registers the
    /// answers once, from GameMain.
    /// </summary>
    public class EmailController
    {
        private static EmailController instance;

        public static EmailController Instance
        {
            get { return instance ?? (instance = new EmailController()); }
        }

        public void Init()
        {
            NetService.Add(C2029_GC_EMAIL_LIST.CmdKey, val => SetEmails(((C2029_GC_EMAIL_LIST)val).emailList));
            NetService.Add(C2029_GC_EMAIL_REFRESH.CmdKey, val => SetEmails(((C2029_GC_EMAIL_REFRESH)val).emailList));
            NetService.Add(C2029_GC_EMAIL_PUSH.CmdKey, GC_EMAIL_PUSH);
            NetService.Add(C2029_GC_EMAIL_DELETE.CmdKey, GC_EMAIL_DELETE);
            // Only a positive count lights the dot; a count of zero changes nothing.
            NetService.Add(C2029_GC_EMAIL_NUM.CmdKey, val => { if (((C2029_GC_EMAIL_NUM)val).num > 0) Red(true); });
        }

        /// <summary>
        /// The window is fetched on each use; as gives null when it is not an EmailPanel, and every
        /// caller checks for null.
        /// </summary>
        private EmailPanel Panel
        {
            get { return WindowStack.Instance.GetWindow(WindowResId.EmailPanel) as EmailPanel; }
        }

        private static EmailData Email(listEmail e)
        {
            // sendTime is read as milliseconds since the Unix epoch: SendDate is the local
            // calendar date, and MillisecondDate keeps whole seconds, so a sendTime of 5,500 gives
            // 5.
            EmailData mail = new EmailData
            {
                Guid = e.emailId, Title = e.title, Content = e.content, Addresser = e.addresser,
                SendDate = System.DateTimeOffset.FromUnixTimeMilliseconds(e.sendTime).ToLocalTime().ToString("yyyy-MM-dd"),
                MillisecondDate = (int)(e.sendTime / 1000), State = (EmailState)e.state, RemainDay = e.remainDay,
            };
            // Each attached item is copied as a model id and a count.
            foreach (listItemModelId goods in e.goodsList)
                mail.Goods.Add(new EmailGoodsData { ModelId = goods.itemModelId, Count = goods.num });
            return mail;
        }

        private void SetEmails(listEmail[] emails)
        {
            GlobalData.EmailMng.Dispose();
            foreach (listEmail e in emails)
                GlobalData.EmailMng.Add(Email(e));
            EmailPanel panel = Panel;
            if (panel != null)
            {
                // the rows follow the mails held: a row whose mail is gone goes, then the new ones come
                foreach (EmailItem row in panel.GetComponentsInChildren<EmailItem>(true))
                    if (GlobalData.EmailMng.GetEmailById(row.Properties.Guid) == null)
                        panel.OnDeleteEmail(row.Properties.Guid);
                panel.StartCoroutine(panel.OnInitEmail());
            }
            // Called with false after the list is rebuilt, as after a delete answer.
            Red(false);
        }

        private void GC_EMAIL_PUSH(object val)
        {
            C2029_GC_EMAIL_PUSH msg = (C2029_GC_EMAIL_PUSH)val;
            // For each pushed mail, the mail the server names as removed is taken out before the
            // new one is added, and the panel is told about both ids.
            foreach (listEmail e in msg.emailList)
            {
                GlobalData.EmailMng.Remove(msg.removedId);
                GlobalData.EmailMng.Add(Email(e));
                EmailPanel panel = Panel;
                if (panel != null)
                    panel.OnPushEmail(e.emailId, msg.removedId);
            }
            Red(true);
        }

        // a mail read (now read) or claimed and deleted (now gone)
        private void GC_EMAIL_DELETE(object val)
        {
            C2029_GC_EMAIL_DELETE msg = (C2029_GC_EMAIL_DELETE)val;
            if (ErrorInfo.Refused(msg.status))
                return;
            EmailData mail = GlobalData.EmailMng.GetEmailById(msg.emailId);
            // A Delete op removes the mail. Any other op marks it Read, but only when the store
            // holds it.
            if (msg.opType == (int)EmailOpType.Delete)
                GlobalData.EmailMng.Remove(msg.emailId);
            else if (mail != null)
                mail.State = EmailState.Read;
            EmailPanel panel = Panel;
            if (panel != null)
                panel.OnDeleteEmail(msg.emailId);
            Red(false);
        }

        /// <summary>
        /// When no MainUIPanel is found in the scene, nothing is done; otherwise pushed is passed
        /// to CheckEmailRed unchanged.
        /// </summary>
        private static void Red(bool pushed)
        {
            MainUIPanel main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
            if (main != null)
                main.mainUIButton.GetComponent<RedManager>().CheckEmailRed(pushed);
        }

        public void CG_EMAIL_DELETE(long emailId, int opType)
        {
            NetService.Send(new C2029_CG_EMAIL_DELETE_8104 { emailId = emailId, opType = opType });
        }
    }
}
