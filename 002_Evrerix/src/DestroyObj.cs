using System;
using UnityEngine;

/// <summary>
/// Ends an effect after <see cref="Survival"/> seconds: hands it back to the effect pool
/// (END_EFFECT with its name), or destroys it when <see cref="RefGc"/> is set; then calls back.
/// </summary>
public class DestroyObj : MonoBehaviour
{
    public float Survival = 2f;
    public bool RefGc;
    private float endTime = -1;
    private Action onEnd;

    public void Init(bool start, Action callback = null)
    {
        onEnd = callback;
        endTime = start ? Time.time + Survival : -1;
    }

    void Update()
    {
        if (endTime < 0 || Time.time < endTime)
            return;
        endTime = -1;
        if (RefGc)
            Destroy(gameObject);
        else
            Messenger.Broadcast(GameEvent.END_EFFECT.ToString(), (object)gameObject.name, (object)gameObject);
        if (onEnd != null)
            onEnd();
    }
}
