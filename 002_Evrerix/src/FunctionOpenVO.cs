using Civil.Data;
using System.Collections.Generic;

/// <summary>
/// Which of the game's functions are open to the player: a function_open row opens when the player's level reaches
/// its condition (OpenByLevel, at login and at each level change); NotOpenTips gives the text telling the player
/// what a closed one needs, from the same table.
/// </summary>
public class FunctionOpenVO : IDispose
{
    private readonly HashSet<int> open = new HashSet<int>();

    public void Open(int functionId)
    {
        open.Add(functionId);
    }

    /// <summary>Opens every function whose condition, a level, the player has reached, then has the entries checked.</summary>
    public void OpenByLevel(int level)
    {
        Dictionary<int, object> rows = (Dictionary<int, object>)DATA.GetItemsByFilename("function_open");
        foreach (object row in rows.Values)
        {
            Function_openData data = (Function_openData)row;
            int need;
            if (int.TryParse(data.condition, out need) && level >= need)
                Open(data.id);
        }
        Messenger.Broadcast(FunctionOpen.CheckEvent);
    }

    public bool GetState(EFunctions function)
    {
        return open.Contains((int)function);
    }

    public string NotOpenTips(EFunctions function)
    {
        Function_openData data = DATA.GetItemInFileById("function_open", (int)function) as Function_openData;
        return data != null ? data.info : LS.Str("function_not_open");
    }

    public override void Dispose(bool gc = false)
    {
        open.Clear();
    }
}
