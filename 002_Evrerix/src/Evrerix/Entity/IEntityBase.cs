using System.Collections.Generic;
using Civil.Const;
using UnityEngine;

namespace Evrerix.Entity
{
    /// <summary>
    /// A unit of the battle as the AI and the attack templates see it: where it is, its life, its enemy, the units
    /// around it and what it can do.
    /// </summary>
    public interface IEntityBase
    {
        EntityVO VO { get; }
        Vector3 GetPosition();
        float BodyRadius();
        float AttackRadius();
        float WarningRadius();
        float AttackCDTime { get; }
        int CurHp();
        int MaxHp();
        IEntityBase GetEnemy();
        void SetEnemy(IEntityBase enemy);
        List<IEntityBase> FindAllList();
        List<IEntityBase> FindOurList();
        List<IEntityBase> FindEnemyList();
        IEntityBase FindNearTarget(List<IEntityBase> targets);
        IEntityBase FindFarTarget(List<IEntityBase> targets);
        IEntityBase FindRandomTarget(List<IEntityBase> targets);
        IEntityBase FindMinHpRatioTarget(List<IEntityBase> targets);
        bool NormalAttackAction(IEntityBase target);
        bool SkillAttackAction(IEntityBase target);
        bool MoveToAction();
        bool StopMoveAction();
        bool FindPathAction(IEntityBase target, List<IEntityBase> ignoreBlocks);
        bool FindEnemyAction();
        float LastFindPathTime();
        float LastFindEnemyTime();
        void UpdateFindPathTime(float delay = 0);
        void UpdateFindEnemyTime(float delay = 0);
    }
}
