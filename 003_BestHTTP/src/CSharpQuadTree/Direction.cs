/*
 * Quadrant names, and the item contract: Rect bounds plus a BoundsChanged event.
 */
using System;
using UnityEngine;

namespace CSharpQuadTree
{
    public enum Direction
    {
        NW, NE, SW, SE
    }

    public interface IQuadObject
    {
        Rect Bounds { get; }
        event EventHandler BoundsChanged;
    }
}
