/*
 * Authentication schemes a request can name; Unknown is 0, the default value.
 */
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown,
        Basic,
        Digest
    }
}
