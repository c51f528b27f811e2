using UnityEngine;

/// <summary>
/// The battle's last-seconds warning: Show puts the countdown effect at a point, scaled; SetCdTime
/// writes the seconds left on it and removes it when time is up. Dispose removes it.
/// </summary>
public class CDTipEffect
{
    public const string EffectName = "Effect_daojishi";
    private GameObject effect;
    private UILabel label;

    public void Show(Vector3 position, float scale)
    {
        if (effect == null)
        {
            effect = ResourceLoader.Instantiate(ResPath.EffectsPath + EffectName);
            label = effect.GetComponentInChildren<UILabel>();
        }
        effect.SetActive(true);
        effect.transform.localPosition = position;
        effect.transform.localScale = Vector3.one * scale;
    }

    public void SetCdTime(long seconds)
    {
        if (effect == null)
            return;
        if (label != null)
            label.text = seconds.ToString();
        if (seconds <= 0)
            effect.SetActive(false);
    }

    public void Dispose()
    {
        if (effect != null)
            Object.Destroy(effect);
        effect = null;
        label = null;
    }
}
