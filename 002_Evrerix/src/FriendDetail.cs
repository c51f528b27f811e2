using System.Collections.Generic;

/// <summary>
/// The details of a player the friend panel looks at: his strategos, once the server has sent them.
/// </summary>
public class FriendDetail
{
    public bool IsInit;
    public List<object> StrategosHasListObject = new List<object>();
}
