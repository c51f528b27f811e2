/*
 * Plain data for one edge: endpoints, distance and the points it passes through.
 */
using UnityEngine;

public class GangWarUtilEdge {

	public int from;
	public int to;
	public int distance;
	public GangWarUtilPoint[] through_points;
	public string through;
}
