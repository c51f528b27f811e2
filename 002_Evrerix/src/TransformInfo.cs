using System;

/// <summary>
/// A stored transform of a scene object: position, rotation (a quaternion) and scale.
/// </summary>
[Serializable]
public class TransformInfo
{
    public float px, py, pz;
    public float rx, ry, rz, rw = 1;
    public float sx = 1, sy = 1, sz = 1;
}
