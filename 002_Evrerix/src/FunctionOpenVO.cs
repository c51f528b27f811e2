using Civil.Data;
using System.Collections.Generic;

/// <summary>
/// Which of the game's functions are open to the player: the server sends them (Open); NotOpenTips gives the text telling the
/// player what a closed one needs, from the function_open table.
/// </summary>
public class FunctionOpenVO : IDispose
{
    private readonly HashSet<int> open = new HashSet<int>();

    public void Open(int functionId)
    {
        open.Add(functionId);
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
