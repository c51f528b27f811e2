using UnityEngine;

/// <summary>
/// A figure on the gang war map: the map point it stands on, its spawn point, and whether it is the
/// player's own and a leader.
/// </summary>
public class GangWarCharacter : MonoBehaviour
{
    public int curLoc;
    public int fuhuodian;
    public bool IsMine;
    public bool IsLeader;

    public void SetIsMine(bool mine)
    {
        IsMine = mine;
        Show("Sprite_Mine", mine);
    }

    public void SetIsLeader(bool leader)
    {
        IsLeader = leader;
        Show("Sprite_Leader", leader);
    }

    public void Play()
    {
        Animator animator = GetComponentInChildren<Animator>();
        if (animator != null)
            animator.Play("idle");
    }

    private void Show(string child, bool show)
    {
        Transform t = transform.Find(child);
        if (t != null)
            t.gameObject.SetActive(show);
    }
}
