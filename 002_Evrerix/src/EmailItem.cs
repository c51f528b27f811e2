/*
 * Shows one row in the mail list. Initialize caches the child widgets and sets the sender caption,
 * and the awaked flag makes it run only once. UpdateUI initializes on first use, then shows the
 * bag icon for mails with goods or the mail icon otherwise, and shows the tip marker only for New
 * mails. CheckDate colours the date red when few days remain.
 */
using Civil.Data.Email;
using UnityEngine;

/// <summary>
/// 邮件
/// </summary>
public class EmailItem : WindowControl
{
    private UISprite spriteTip;
    private UISprite spriteIconBag;
    private UISprite spriteIconEmail;
    private UILabel labelTitle;
    private UILabel labelDate;
    private UILabel labelAddresser;
    public EmailData Properties;
    private bool awaked = false;

    public override void Initialize()
    {
        // Guards against a second lookup, since UpdateUI may also call Initialize.
        if (awaked)
            return;
        base.Initialize();
        this.spriteIconEmail = transform.Find("SpriteIconBG/SpriteIconEmail").GetComponent<UISprite>();
        this.spriteIconBag = transform.Find("SpriteIconBG/SpriteIconBag").GetComponent<UISprite>();
        this.spriteTip = transform.Find("SpriteTip").GetComponent<UISprite>();
        this.labelTitle = transform.Find("LabelTitle").GetComponent<UILabel>();
        this.labelDate = transform.Find("LabelDate").GetComponent<UILabel>();
        this.labelAddresser = transform.Find("LabelAddresserValue").GetComponent<UILabel>();
        UILabel Title = this.transform.FindChild("LabelAddresserTitle").GetComponent<UILabel>();
        Title.text = LS.Str("email_sender");

        this.awaked = true;
    }

    public void UpdateUI()
    {
        if (!this.awaked)
        {
            this.Initialize();
        }
        // The icons are switched by alpha instead of by active state; exactly one of the two is
        // visible.
        this.spriteIconEmail.alpha = Properties.Goods.Count > 0 ? 0 : 1;
        this.spriteIconBag.alpha = Properties.Goods.Count > 0 ? 1 : 0;
        this.labelTitle.text = Properties.Title;
        this.labelDate.text = Properties.SendDate;
        this.labelAddresser.text = Properties.Addresser;
        this.spriteTip.gameObject.SetActive(Properties.State == EmailState.New);
    }

    public void CheckDate()
    {
        // RemainDay 1 or 0 turns the date red and 2 leaves it unchanged; nothing here sets the
        // colour back.
        if (this.Properties.RemainDay < 2)
        {
            this.labelDate.color = Color.red;
        }
    }
}
