using System;
using System.Collections.Generic;

/// <summary>
/// The stored layout of a battle scene: its model, cameras and camera bounds, the objects placed in it, and the
/// walk mask of its path grid (rows of '0' free and '1' blocked, one row a line).
/// </summary>
[Serializable]
public class SceneInfo
{
    public string model;
    public List<CameraInfo> cameras = new List<CameraInfo>();
    public bool cameraMoveEnabled;
    public float c_top;
    public float c_buttom;
    public float c_left;
    public float c_right;
    public List<ObjInfo> objects = new List<ObjInfo>();
    public string mask;
}
