using System.Collections.Generic;

/// <summary>
/// The gang war map: its points, each with its kind and place.
/// </summary>
public class GangWarMapInfo
{
    public class Point
    {
        public int type;
        public float x;
        public float y;
    }

    public class MapInfo
    {
        public List<Point> points = new List<Point>();
    }
}
