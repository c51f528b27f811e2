
/// <summary>
/// The text of a server error code, from the errorCode table; a code the table lacks gives its number. Refused shows
/// an answer's refusal as a tip.
/// </summary>
public static class ErrorInfo
{
    public static string GetInfo(int code)
    {
        ErrorCodeData data = DATA.GetItemInFileById("errorCode", code) as ErrorCodeData;
        return data != null ? data.tip : code.ToString();
    }

    /// <summary>Whether an answer's status refuses it; a refusal shows its text as a tip.</summary>
    public static bool Refused(short status)
    {
        if (status != 0)
            ApplicationGlobal.tooltip.TooltipErrorMessage(GetInfo(status));
        return status != 0;
    }
}
