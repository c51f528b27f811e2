using UnityEngine;

/// <summary>
/// The golden touch window: it holds its part (GoldenTouchEntity) and asks for today's offer when it shows.
/// </summary>
public class GoldenTouchPanel : WindowBase
{
    private GoldenTouchEntity entity;

    protected override void Initialize()
    {
        base.Initialize();
        entity = gameObject.AddMissingComponent<GoldenTouchEntity>();
        entity.Initialize();
    }

    protected override void Show()
    {
        base.Show();
        GoldenTouchModel.Instance.CG_GOLDENTOUCH_MAIN();
    }

    protected override void Dispose()
    {
        base.Dispose();
        entity.Dispose();
    }
}
