/// <summary>
/// Holds one leg of a route: an edge's waypoint record and the IsInverse flag that GetPath reads to
/// choose which way the leg is walked.
/// </summary>
public class CityMapPoint
{
    public City_waypointData Waypoint;
    public bool IsInverse;
}
