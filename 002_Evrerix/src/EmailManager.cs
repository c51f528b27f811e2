/*
 * Keeps mails by Guid, newest first: Add drops any mail with the same Guid and puts the new one in
 * front, so a resent mail moves to the top.
 */
using System.Collections.Generic;
using Civil.Data.Email;

/// <summary>
/// The player's mails, newest first.
/// </summary>
public class EmailManager : IDispose
{
    private readonly List<EmailData> emails = new List<EmailData>();

    public List<EmailData> GetEmails()
    {
        return emails;
    }

    public EmailData GetEmailById(long guid)
    {
        return emails.Find(e => e.Guid == guid);
    }

    public void Add(EmailData email)
    {
        emails.RemoveAll(e => e.Guid == email.Guid);
        emails.Insert(0, email);
    }

    public void Remove(long guid)
    {
        emails.RemoveAll(e => e.Guid == guid);
    }

    public bool HasUnread
    {
        // True when any mail still has the New state.
        get { return emails.Exists(e => e.State == (int)EmailState.New); }
    }

    public override void Dispose(bool gc = false)
    {
        emails.Clear();
    }
}
