
/// <summary>
/// Sends the requests of mail to the server.
/// </summary>
public class EmailController
{
    private static EmailController instance;

    public static EmailController Instance
    {
        get { return instance ?? (instance = new EmailController()); }
    }

    public void CG_EMAIL_DELETE(long emailId, int opType)
    {
        NetService.Send(new C2029_CG_EMAIL_DELETE_8104 { emailId = emailId, opType = opType });
    }
}
