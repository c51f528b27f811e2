/*
 * Runs Dijkstra's single-source shortest-path algorithm over a dense adjacency matrix in which
 * int.MaxValue marks a missing edge. FindShortPath and both FindPath overloads repeat the same
 * loop: pick the closest unsettled vertex, then relax its edges. That loop fills a distance array
 * and a predecessor array, which GeneratePath or GenerateSinglePath then walk back toward the
 * start. The paths they produce list only the intermediate vertices, without the start or the end
 * vertex. CreateTest and TestFun build a six-vertex sample graph and log its results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class DijstraFind {

	public class Graphic {
		/// <summary>
		/// Square matrix indexed [from][to], vert_num rows of vert_num entries, with int.MaxValue
		/// for no edge; edges[s][s] becomes the start vertex's own distance.
		/// </summary>
		public int[][] edges;
		public int vert_num;
	}

	public class ShortPath {
		public int[] distance;
		/// <summary>
		/// Predecessor of each vertex on its best path found so far; -1 for the start vertex.
		/// </summary>
		public int[] lastPoint;
		/// <summary>
		/// One list per vertex index, holding the intermediate vertices on the way from the start
		/// to that vertex.
		/// </summary>
		public List<List<int>> paths;
	}

	/// <summary>
	/// Same arrays as ShortPath, but paths holds the route to a single end vertex.
	/// </summary>
	public class PathInfo
	{
		public int[] distance;
		public int[] lastPoint;
		public List<int> paths;
	}

	private static Graphic CreateTest()
	{
		Graphic g = new Graphic();
		g.vert_num =6;
		int MAX = int.MaxValue;
		g.edges = new int[g.vert_num][];

		for(int i=0;i<g.vert_num;i++)
		{
			g.edges[i] = new int[g.vert_num];
		}

		g.edges[0] = new int[]{0,50,10,MAX,45,MAX};
		g.edges[1] = new int[]{50,0,15,20,10,MAX};
		g.edges[2] = new int[]{10,15,0,15,MAX,MAX};
		g.edges[3] = new int[]{MAX,20,15,0,35,3};
		g.edges[4] = new int[]{45,10,MAX,35,0,MAX};
		g.edges[5] = new int[]{MAX,MAX,MAX,3,MAX,0};

		return g;
	}

	/// <summary>
	/// Returns distances and paths from startLoc to every vertex. With the CreateTest graph and
	/// start 4, vertices settle in the order 4, 1 (10), 2 (25), 3 (30), 5 (33), 0 (35). Vertex 0
	/// ends with predecessor 2, whose predecessor is 1, so its path is [1, 2].
	/// </summary>
	public static ShortPath FindShortPath(Graphic g, int startLoc)
	{
		ShortPath shortPath = new ShortPath();
		shortPath.distance = new int[g.vert_num];
		shortPath.lastPoint = new int[g.vert_num];
		
		List<int> toHere =  new List<int>();
		List<int> notHere =  new List<int>();
		
		for(int i = 0 ; i<g.vert_num;i++)
		{
			notHere.Add(i);
		}
		
		for(int i=0;i<g.vert_num;i++)
		{
			// Seeding from the start row makes each direct neighbour's edge weight its first
			// estimate; lastPoint below names the start as their predecessor to match.
			shortPath.distance[i] =  g.edges[startLoc][i];
		}
		
		notHere.Remove(startLoc);
		toHere.Add(startLoc);
		
		shortPath.lastPoint[startLoc] = -1;
		
		for(int j=0;j<notHere.Count;j++)
		{
			shortPath.lastPoint[notHere[j]] = startLoc;
		}
		
		int min = int.MaxValue;
		int curPoint = 0;
		
		int distanceNew = 0;
		int dis;
		while(notHere.Count > 0)
		{
			min = int.MaxValue;
			// Defaulting to the first remaining vertex means that when every remaining distance is
			// int.MaxValue, a vertex is still removed on each pass and the loop ends.
			curPoint = notHere[0];
			for(int i=0;i<notHere.Count;i++)
			{
				if(min > shortPath.distance[notHere[i]])
				{
					min = shortPath.distance[notHere[i]];
					curPoint = notHere[i];
				}
			}
			
			toHere.Add(curPoint);
			notHere.Remove(curPoint);

			distanceNew = shortPath.distance[curPoint];
			for(int i=0;i<notHere.Count;i++)
			{
				dis = distanceNew + g.edges[curPoint][notHere[i]];
				// Adding to int.MaxValue wraps to a negative number in C#'s default unchecked
				// arithmetic, e.g. 10 + int.MaxValue; clamping back keeps unreachable vertices at
				// int.MaxValue instead of letting the wrapped value win the comparison below.
				if(dis < 0)
				{
					dis = int.MaxValue;
				}
				
				if(shortPath.distance[notHere[i]] > dis)
				{
					shortPath.distance[notHere[i]] = dis;

					shortPath.lastPoint[notHere[i]] = curPoint;
				}
			}
		}

		GeneratePath(shortPath, g, startLoc);
		
		return shortPath;
	}

	/// <summary>
	/// Runs the same search but returns only the intermediate vertices on the way to end. The list
	/// is empty when end is a direct neighbour, is startLoc itself, or cannot be reached.
	/// </summary>
	public static List<int> FindPath(Graphic g,int startLoc,int end)
	{
		PathInfo shortPath = new PathInfo();
		shortPath.distance = new int[g.vert_num];
		shortPath.lastPoint = new int[g.vert_num];
		
		List<int> toHere =  new List<int>();
		List<int> notHere =  new List<int>();
		
		for(int i = 0 ; i<g.vert_num;i++)
		{
			notHere.Add(i);
		}
		
		for(int i=0;i<g.vert_num;i++)
		{
			shortPath.distance[i] =  g.edges[startLoc][i];
		}
		
		notHere.Remove(startLoc);
		toHere.Add(startLoc);
		
		shortPath.lastPoint[startLoc] = -1;
		
		for(int j=0;j<notHere.Count;j++)
		{
			shortPath.lastPoint[notHere[j]] = startLoc;
		}
		
		int min = int.MaxValue;
		int curPoint = 0;
		
		int distanceNew = 0;
		int dis;
		while(notHere.Count > 0)
		{
			min = int.MaxValue;
			curPoint = notHere[0];
			for(int i=0;i<notHere.Count;i++)
			{
				if(min > shortPath.distance[notHere[i]])
				{
					min = shortPath.distance[notHere[i]];
					curPoint = notHere[i];
				}
			}
			
			toHere.Add(curPoint);
			notHere.Remove(curPoint);
			
			distanceNew = shortPath.distance[curPoint];
			for(int i=0;i<notHere.Count;i++)
			{
				dis = distanceNew + g.edges[curPoint][notHere[i]];
				if(dis < 0)
				{
					dis = int.MaxValue;
				}
				
				if(shortPath.distance[notHere[i]] > dis)
				{
					shortPath.distance[notHere[i]] = dis;
					
					shortPath.lastPoint[notHere[i]] = curPoint;
				}
			}
		}
		
		GenerateSinglePath(shortPath, g, startLoc, end);
		
		return shortPath.paths;
	}

	/// <summary>
	/// Same search, but an unreachable end returns false with pathOut null, so callers can tell it
	/// apart from the empty path to a direct neighbour.
	/// </summary>
	public static bool FindPath(Graphic g,int startLoc,int end, out List<int> pathOut)
	{
		PathInfo shortPath = new PathInfo();
		shortPath.distance = new int[g.vert_num];
		shortPath.lastPoint = new int[g.vert_num];
		
		List<int> toHere =  new List<int>();
		List<int> notHere =  new List<int>();
		
		for(int i = 0 ; i<g.vert_num;i++)
		{
			notHere.Add(i);
		}
		
		for(int i=0;i<g.vert_num;i++)
		{
			shortPath.distance[i] =  g.edges[startLoc][i];
		}
		
		notHere.Remove(startLoc);
		toHere.Add(startLoc);
		
		shortPath.lastPoint[startLoc] = -1;
		
		for(int j=0;j<notHere.Count;j++)
		{
			shortPath.lastPoint[notHere[j]] = startLoc;
		}
		
		int min = int.MaxValue;
		int curPoint = 0;
		
		int distanceNew = 0;
		int dis;
		while(notHere.Count > 0)
		{
			min = int.MaxValue;
			curPoint = notHere[0];
			for(int i=0;i<notHere.Count;i++)
			{
				if(min > shortPath.distance[notHere[i]])
				{
					min = shortPath.distance[notHere[i]];
					curPoint = notHere[i];
				}
			}
			
			toHere.Add(curPoint);
			notHere.Remove(curPoint);
			
			distanceNew = shortPath.distance[curPoint];
			for(int i=0;i<notHere.Count;i++)
			{
				dis = distanceNew + g.edges[curPoint][notHere[i]];
				if(dis < 0)
				{
					dis = int.MaxValue;
				}
				
				if(shortPath.distance[notHere[i]] > dis)
				{
					shortPath.distance[notHere[i]] = dis;
					
					shortPath.lastPoint[notHere[i]] = curPoint;
				}
			}
		}

		if(shortPath.distance[end] == int.MaxValue)
		{
			pathOut = null;
			return false;
		}

		GenerateSinglePath(shortPath, g, startLoc, end);

		pathOut = shortPath.paths;
		return true;
		
	}

	private static void GenerateSinglePath(PathInfo shortPath, Graphic g, int startLoc, int end)
	{
		shortPath.paths = new List<int>();

		// Distance int.MaxValue means unreachable and 0 covers end == startLoc; both leave the
		// list empty. For end == startLoc the guard also keeps the walk from starting at the
		// start's -1 predecessor, which would index the array with -1.
		if(shortPath.distance[end] != int.MaxValue && shortPath.distance[end] != 0)
		{
			int lastP = shortPath.lastPoint[end];
			// Starts at end's predecessor and stops on reaching startLoc, so neither endpoint is
			// added; e.g. end 5 from start 4 collects 3, then 1, and reversing gives [1, 3].
			while(lastP != startLoc)
			{
				shortPath.paths.Add(lastP);
				lastP = shortPath.lastPoint[lastP];
			}
			shortPath.paths.Reverse();
		}
	}
	
	private static void GeneratePath(ShortPath shortPath, Graphic g, int startLoc)
	{
		shortPath.paths = new List<List<int>>();
		for(int i=0;i<g.vert_num;i++)
		{
			shortPath.paths.Add(new List<int>());
		}
		
		for(int i=0;i<g.vert_num;i++)
		{
			// Same rule as GenerateSinglePath, applied to every vertex; skipped vertices keep the
			// empty list added above.
			if(shortPath.distance[i] != int.MaxValue && shortPath.distance[i] != 0)
			{
				int lastP = shortPath.lastPoint[i];
				while(lastP != startLoc)
				{
					shortPath.paths[i].Add(lastP);
					lastP = shortPath.lastPoint[lastP];
				}
				shortPath.paths[i].Reverse();
			}
		}
	}

	private static void TestFun()
	{
		Graphic graphic = CreateTest();
		// Uses vertex 4 as the source; a vertex without a path would be logged with its distance
		// and no path line.
		ShortPath shortP = FindShortPath(graphic, 4);
		
		int[] res = shortP.distance;
		
		for(int i=0;i<res.Length;i++)
		{
			string txt = "";
			txt += "point:" + i + " distance:" + res[i] + "\n";
			
			List<int> paths = shortP.paths[i];
			if(paths.Count > 0)
			{
				txt += "path:";
				for(int j=0;j<paths.Count;j++)
				{
					txt += " " + paths[j];
				}
			}

			Debug.Log(txt);
		}
	}
}
