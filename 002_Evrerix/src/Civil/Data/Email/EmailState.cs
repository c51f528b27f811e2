namespace Civil.Data.Email
{
    /// <summary>
    /// Whether an email has been read.
    /// </summary>
    public enum EmailState
    {
        New,
        Read,
    }
}
