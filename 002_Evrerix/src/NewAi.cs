using Civil.Const;
using Evrerix.AI.Battle;
using UnityEngine;

/// <summary>
/// A unit the game steers: each update it moves as a puppet, then runs its behaviour tree.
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
        bool alive = base.Update();
        if (alive && tree != null)
            tree.Tick(context);
        return alive;
    }
}
