using UnityEngine;

/// <summary>
/// A window opened through WindowStack from its WindowRes: it is built from its view, then Initialize, then
/// Show; Close hides it, disposes it and destroys its objects. With allowMaskClick, a click on the view's object
/// "Mask" closes it, unless the window listens to OnClick.
/// </summary>
public class WindowBase : ScriptBehaviour
{
    public bool allowMaskClick;

    /// <summary>The entry it was opened from.</summary>
    public WindowRes Res { get; internal set; }

    /// <summary>The window it was opened from, or null.</summary>
    public WindowBase ParentWindow { get; internal set; }

    public bool IsShowing { get; private set; }

    /// <summary>Clicks on the mask; when a window listens, they reach it instead of closing the window.</summary>
    protected event UIEventListener.VoidDelegate OnClick;

    /// <summary>The window's own transform.</summary>
    protected Transform trans
    {
        get { return transform; }
    }

    protected virtual void Initialize()
    {
    }

    protected virtual void Show()
    {
        gameObject.SetActive(true);
    }

    protected virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    protected virtual void Dispose()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void Update()
    {
    }

    public void Close()
    {
        WindowStack.Instance.CloseWindow(this);
    }

    protected override void Awake()
    {
        base.Awake();
        DoInitialize();
    }

    internal void DoInitialize()
    {
        GameObject mask = Find("Mask") as GameObject;
        if (mask == null && Find("Mask") is Component)
            mask = ((Component)Find("Mask")).gameObject;
        if (mask != null)
            UIEventListener.Get(mask).onClick += OnMaskClick;
        Initialize();
    }

    internal void DoShow()
    {
        IsShowing = true;
        Show();
    }

    internal void DoClose()
    {
        IsShowing = false;
        Hide();
        Dispose();
    }

    private void OnMaskClick(GameObject go)
    {
        if (OnClick != null)
            OnClick(go);
        else if (allowMaskClick)
            Close();
    }
}
