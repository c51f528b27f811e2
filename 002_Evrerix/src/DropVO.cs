using System.Collections.Generic;
using Civil.Const;

/// <summary>
/// The drops of the running battle: the rewards the server sent, shared out among the battle's enemies
/// (Allocation gives their count) as each dies; the right panel counts the drops each death gives.
/// </summary>
public class DropVO : IDispose
{
    private readonly List<RewardList> rewards = new List<RewardList>();
    private int enemies;

    public override void Initialize()
    {
        Messenger.AddListener<Puppet>(BattleEvent.MESSAGE_TROOP_DEATH.ToString(), OnTroopDeath);
    }

    public void SetData(RewardList[] list)
    {
        rewards.Clear();
        if (list != null)
            rewards.AddRange(list);
    }

    /// <summary>Makes room for the drops of that many enemies.</summary>
    public void Allocation(int enemyCount)
    {
        enemies = enemyCount;
    }

    /// <summary>A dying enemy (not one called in) gives its share of the drops left: those left over the enemies left.</summary>
    private void OnTroopDeath(Puppet troop)
    {
        if (troop.VO.BelongForce != Force.Enemy || troop.VO.IsCall || enemies <= 0)
            return;
        int share = (rewards.Count + enemies - 1) / enemies;
        enemies--;
        if (share == 0)
            return;
        RewardList first = rewards[0];
        rewards.RemoveRange(0, share);
        Messenger.Broadcast(BattleEvent.BATTLE_ONDROPNUMBER.ToString(), (object)first.type, (object)share);
    }

    public void Clear()
    {
        rewards.Clear();
    }

    public override void Dispose(bool gc = false)
    {
        Messenger.RemoveListener<Puppet>(BattleEvent.MESSAGE_TROOP_DEATH.ToString(), OnTroopDeath);
        Clear();
        enemies = 0;
    }
}
