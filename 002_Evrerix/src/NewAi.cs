using System.Collections.Generic;
using Civil.Const;
using Evrerix.AI.Battle;
using UnityEngine;
using Evrerix.Entity;

/// <summary>
/// A unit the game steers: each update it moves as a puppet, then runs its behaviour tree, whose leaves
/// are its actions here: it finds its way to its enemy on the battle's path grid, goes on along it, stops
/// (telling the server where), and strikes or casts at its enemy, which the server is told of.
/// </summary>
public class NewAi : Puppet
{
    private readonly BehaviorTreeRoot tree;
    private readonly BehaviorTreeContext context;

    public NewAi(GameObject obj, EntityVO vo, BehaviorTreeRoot tree) : base(obj, vo)
    {
        this.tree = tree;
        context = new BehaviorTreeContext(this);
    }

    public override bool Update()
    {
        bool result = base.Update();
        if (!OpOff && IsLive && tree != null)
            tree.Tick(context);
        return result;
    }

    public override bool NormalAttackAction(IEntityBase target)
    {
        Puppet enemy = target as Puppet;
        if (enemy == null || !enemy.IsLive)
            return false;
        clearNav();
        CountAttackDely(enemy);
        useAttack(enemy);
        Play_Attack(enemy, 1);
        return true;
    }

    public override bool SkillAttackAction(IEntityBase target)
    {
        Puppet enemy = target as Puppet;
        if (enemy == null || !enemy.IsLive || !useSkill(enemy))
            return false;
        Play_Skill(enemy);
        return true;
    }

    public override bool FindPathAction(IEntityBase target, List<IEntityBase> ignoreBlocks)
    {
        UpdateFindPathTime();
        if (target == null || PathFinder2D.Current == null)
            return false;
        List<Vector3> path = PathFinder2D.Current.FindPath(Position, target.GetPosition());
        if (path.Count == 0)
            return false;
        Sync_Move(path);
        return true;
    }

    public override bool MoveToAction()
    {
        return wayPoints.Count > 0;
    }

    public override bool StopMoveAction()
    {
        if (wayPoints.Count == 0)
            return false;
        clearNav();
        sendStopMsg();
        return true;
    }
}
