using UnityEngine;

/// <summary>
/// A part of a view with a script: the owner calls Initialize once it is in place and Dispose before it goes.
/// The Unity messages reach the overrides of its subclasses.
/// </summary>
public class WindowControl : ScriptBehaviour
{
    public virtual void Initialize()
    {
    }

    public virtual void Dispose()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void FixedUpdate()
    {
    }

    protected virtual void LateUpdate()
    {
    }
}
