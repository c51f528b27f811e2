using UnityEngine;

/// <summary>
/// A skill buff dropped on the battlefield: tapping it asks the server to use it (once), and when
/// the server removes it, its use effect plays where it lay.
/// </summary>
public class DropSkillBuff : MonoBehaviour
{
    public int SkillBuffId;
    public string useEffectName;
    private bool used;

    public void Reset()
    {
        used = false;
        gameObject.tag = "DropSkillBuff";
    }

    public void Use()
    {
        if (used)
            return;
        used = true;
        FightModel.Instance.CG_BUFF_USE(SkillBuffId);
    }

    public void ShowUseEffect()
    {
        if (string.IsNullOrEmpty(useEffectName))
            return;
        GameObject effect = EffectManager.GetEffect(useEffectName);
        if (effect != null)
            effect.transform.position = transform.position;
    }
}
