/*
 * Holds, as one shared instance, the graph of opened cities that route finding runs on. InitMap
 * makes one node per opened city and a pair of edges for each city_waypoint row whose two ends are
 * both opened; AddCity later adds a single city and its rows. Only the from-to direction is stored
 * in edges, while both directions go into the nodes' edge lists. So lookups here also try the
 * reverse key, and the planner can walk both ways.
 */
using System.Collections;
using System.Collections.Generic;
using Config;
using UnityEngine;

public class CityMapManager
{
	public static readonly CityMapManager Instance = new CityMapManager();

	private Dictionary<int, EdgeNode> edgeNodes;
	private Dictionary<string, Edge> edges;
	private ArrayList nodeList;

	RoutePlanner planner;
	RoutePlanResult result;
	Dictionary<int, object> cityData;
	private CityMapManager()
	{
		edges = new Dictionary<string, Edge>();
		edgeNodes = new Dictionary<int, EdgeNode>();
		nodeList = new ArrayList();
	}

	public void InitMap()
	{
		edgeNodes.Clear();
		edges.Clear();
		nodeList.Clear();
		var em = GlobalData.CitySystemVo.CityDictionary.GetEnumerator();
		while (em.MoveNext())
		{
			var cityVo = em.Current.Value;
			if(!cityVo.IsOpen)
				continue;
			EdgeNode node = new EdgeNode(cityVo.Id.ToString());
			nodeList.Add(node);
			edgeNodes.Add(cityVo.Id, node);
		}
		// Kept so that AddCity can add edges later; AddCity adds none while this is still null.
		cityData = DATA.GetItemsByFilename("city_waypoint") as Dictionary<int, object>;
		var em2 = cityData.GetEnumerator();
		while (em2.MoveNext())
		{
			AddEdge((City_waypointData)em2.Current.Value);
		}
	}
	/// <summary>
	/// 激活该城市
	/// </summary>
	/// <param name="cityid"></param>
	public void AddCity(int cityid)
	{
		if (edgeNodes.ContainsKey(cityid))
		{
			Debug.LogError( " contains the city whick id is "+ cityid);
			return;
		}
		EdgeNode node = new EdgeNode(cityid.ToString());
		nodeList.Add(node);
		edgeNodes.Add(cityid, node);
		if(cityData==null)
			return;
		var em = cityData.GetEnumerator();

		while (em.MoveNext())
		{
			var city = (City_waypointData)em.Current.Value;
			var from = city.from;
			var to = city.to;
			if(from != cityid && to != cityid)
				continue;
			Debug.LogError(cityid + "----------------  " + from + "_" + to);
			AddEdge(city);
		}
	}

	private void AddEdge( City_waypointData city_waypoint)
	{
		if( !edgeNodes.ContainsKey(city_waypoint.from) || !edgeNodes.ContainsKey(city_waypoint.to))
			return;
		EdgeNode cnode = edgeNodes[city_waypoint.from];

		EdgeNode pnode = edgeNodes[city_waypoint.to];

		Edge edge = new Edge();
		edge.StartNodeID = cnode.ID;
		edge.EndNodeID = pnode.ID;
		edge.Weight = city_waypoint.distance;
		cnode.EdgeList.Add(edge);
		edge.WayPoints = city_waypoint;

		
		// Only the forward edge gets waypoints and a dictionary key such as 3_7. A second row with
		// the same from and to makes Dictionary.Add throw.
		edges.Add(cnode.ID + "_" + pnode.ID, edge);


		edge = new Edge();
		edge.StartNodeID = pnode.ID;
		edge.EndNodeID = cnode.ID;
		edge.Weight = city_waypoint.distance;
		pnode.EdgeList.Add(edge);
	
	}
	
	private string GetKey(int start, int end)
	{
		// The smaller id goes first, e.g. (7, 3) gives 3_7.
		string key = start + "_" + end;
		if (start > end)
		{
			key = end + "_" + start;
		}
		return key;
	}
	public string[] FindWayStrings(int startid, int endid)
	{
		planner = planner ?? new RoutePlanner();
		result = planner.Paln(nodeList, "" + startid, "" + endid);
		return result.getPassedNodeIDs();
	}
	public Edge FindWayPoints(int start, int end, out bool isNormal)
	{
		isNormal = true;
		string key = start + "_" + end;
		// If only the key 7_3 exists for (3, 7), that edge is returned with isNormal false,
		// meaning its waypoints run the other way. If neither key exists, null is returned.
		if (!edges.ContainsKey(key))
		{
			key = end + "_" + start;
			isNormal = false;
		}
		
		Edge edge = null;
		if (edges.ContainsKey(key))
		{
			edge = edges[key];
		}

		return edge;
	}
	public Edge FindWayPoints(string start, string end, out bool isNormal)
	{
		isNormal = true;
		string key = start + "_" + end;
		if(!edges.ContainsKey(key))
		{
			 key = end + "_" + start;
			isNormal = false;
		}

		Edge edge = null;
		if (edges.ContainsKey(key))
		{
			edge = edges[key];
		}

		return edge;
	}

	/// <summary>
	/// Scans every stored edge, so a neighbour is found whichever way its row was written. E.g.
	/// rows 2_5 and 5_8 give 2 and 8 for city 5.
	/// </summary>
	internal System.Collections.Generic.List<int> GetLinkCities(int start)
	{
		List<int> current = new List<int>();
		var em = edges.GetEnumerator();
		while (em.MoveNext())
		{
			Edge edge = em.Current.Value;
			if (edge.StartNodeID.Equals(start.ToString()))
			{
				current.Add(int.Parse(edge.EndNodeID));
			}
			else if (edge.EndNodeID.Equals(start.ToString()))
			{
				current.Add(int.Parse(edge.StartNodeID));
			}
		}

		return current;
	}
}
