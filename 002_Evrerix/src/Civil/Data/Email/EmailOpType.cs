namespace Civil.Data.Email
{
    /// <summary>
    /// What is done to an email.
    /// </summary>
    public enum EmailOpType
    {
        Read = 1,
        Delete = 2,
    }
}
