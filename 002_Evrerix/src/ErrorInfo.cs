
/// <summary>
/// The text of a server error code, from the errorCode table; a code the table lacks gives its number.
/// </summary>
public static class ErrorInfo
{
    public static string GetInfo(int code)
    {
        ErrorCodeData data = DATA.GetItemInFileById("errorCode", code) as ErrorCodeData;
        return data != null ? data.tip : code.ToString();
    }
}
