using System.Collections.Generic;

/// <summary>
/// The drops of the running battle: the rewards the server sent, handed out to the enemies that die
/// (Allocation) one at a time.
/// </summary>
public class DropVO : IDispose
{
    private readonly List<RewardList> rewards = new List<RewardList>();
    private readonly Dictionary<int, RewardList> allocated = new Dictionary<int, RewardList>();

    public void SetData(RewardList[] list)
    {
        rewards.Clear();
        if (list != null)
            rewards.AddRange(list);
    }

    /// <summary>Gives the next reward not yet given to the dying enemy of that id.</summary>
    public void Allocation(int visualId)
    {
        if (rewards.Count == 0 || allocated.ContainsKey(visualId))
            return;
        allocated[visualId] = rewards[0];
        rewards.RemoveAt(0);
        Messenger.Broadcast<object>(BattleEvent.SHOW_BOX_DROP_NUMBER.ToString(), allocated[visualId]);
    }

    public void Clear()
    {
        rewards.Clear();
        allocated.Clear();
    }

    public override void Dispose(bool gc = false)
    {
        Clear();
    }
}
