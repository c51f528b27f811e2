using Civil.Data.GoldenTouch;

/// <summary>
/// The golden touch (diamonds turned into gold): asks for today's offer and uses it; the answers become a
/// GoldenTouchVO told as GoldenTouchEvent.GC_GOLDENTOUCH_MAIN / _USE, a refused use as GC_ErroCode. Init registers
/// the answers once, from GameMain.
/// </summary>
public class GoldenTouchModel
{
    public static readonly GoldenTouchModel Instance = new GoldenTouchModel();

    public void Init()
    {
        NetService.Add(C2034_GC_GOLDENTOUCH_MAIN.CmdKey, GC_GOLDENTOUCH_MAIN);
        NetService.Add(C2034_GC_GOLDENTOUCH_USE.CmdKey, GC_GOLDENTOUCH_USE);
    }

    public void CG_GOLDENTOUCH_MAIN()
    {
        NetService.Send(new C2034_CG_GOLDENTOUCH_MAIN_6570());
    }

    public void CG_GOLDENTOUCH_USE()
    {
        NetService.Send(new C2034_CG_GOLDENTOUCH_USE_6572());
    }

    private void GC_GOLDENTOUCH_MAIN(object val)
    {
        C2034_GC_GOLDENTOUCH_MAIN msg = (C2034_GC_GOLDENTOUCH_MAIN)val;
        Messenger.Broadcast<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_MAIN.ToString(), new GoldenTouchVO { Diamond = msg.diamond, Gold = msg.gold, Multiple = msg.multiple });
    }

    private void GC_GOLDENTOUCH_USE(object val)
    {
        C2034_GC_GOLDENTOUCH_USE msg = (C2034_GC_GOLDENTOUCH_USE)val;
        if (msg.status != 0)
        {
            Messenger.Broadcast<int>(GoldenTouchEvent.GC_ErroCode.ToString(), msg.status);
            return;
        }
        Messenger.Broadcast<GoldenTouchVO>(GoldenTouchEvent.GC_GOLDENTOUCH_USE.ToString(), new GoldenTouchVO { Diamond = msg.diamond, Gold = msg.gold, Multiple = msg.multiple });
    }
}
