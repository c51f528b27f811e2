using System;
using Civil.Const;
using CSharpQuadTree;
using UnityEngine;

/// <summary>
/// Something on the battle map that takes room (a unit or a building); it is disposed with the battle.
/// Its bounds are a square of <see cref="BoundsSize"/> around its map position, kept for the scene's
/// quad tree; moving them tells the tree.
/// </summary>
public class BlockObj : IDispose, IQuadObject
{
    public const float BoundsSize = 1f;
    protected QuadTree<IQuadObject> quadTree;

    public Rect Bounds { get; private set; }

    /// <summary>Starts with its bounds at the map position the server gave the unit.</summary>
    public BlockObj(EntityVO vo)
    {
        UpdateBounds(vo.NoReviseX, vo.NoReviseY);
    }
    public event EventHandler BoundsChanged;

    public void SetQT(QuadTree<IQuadObject> tree)
    {
        quadTree = tree;
    }

    public void UpdateBounds(float x, float y)
    {
        Bounds = new Rect(x - BoundsSize / 2, y - BoundsSize / 2, BoundsSize, BoundsSize);
        if (BoundsChanged != null)
            BoundsChanged(this, EventArgs.Empty);
    }
}
