/*
 * Turns a text mask into a grid of blocked cells and finds shortest cell paths across it with A*.
 * LoadGridData must run before FindPath: it sizes the grid, publishes the finder as Current and
 * broadcasts "path_finder_ok". World x and z map to grid x and y through MapStartPosition and
 * Tilesize. Inside the search, cells are numbered x + y * Width.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The path grid of the battle map: cells Tilesize wide from MapStartPosition, blocked where the mask says '1'.
/// Loading the grid tells the battle its scene is ready ("path_finder_ok"). FindPath gives the cells of a shortest way between two points (A*, diagonal steps when MoveDiagonal).
/// </summary>
public class PathFinder2D : MonoBehaviour
{
    public static PathFinder2D Current { get; private set; }

    public float Tilesize = 1;
    public bool MoveDiagonal;
    public Vector2 MapStartPosition;
    public string GridData;
    /// <summary>
    /// Indexed [x, y]. It starts empty, so Width and Height are 0 and no cell is free before
    /// loading.
    /// </summary>
    private bool[,] blocked = new bool[0, 0];

    public int Width
    {
        get { return blocked.GetLength(0); }
    }

    public int Height
    {
        get { return blocked.GetLength(1); }
    }

    public void LoadGridData()
    {
        // Carriage returns are dropped so that both \n and \r\n line ends split into the same
        // rows.
        string[] rows = string.IsNullOrEmpty(GridData) ? new string[0] : GridData.Replace("\r", "").Split('\n');
        int width = 0;
        foreach (string row in rows)
            width = Mathf.Max(width, row.Length);
        // Rows shorter than the widest stay unblocked past their end, since a new bool array
        // starts all false.
        blocked = new bool[width, rows.Length];
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[y].Length; x++)
                blocked[x, y] = rows[y][x] == '1';
        Current = this;
        Messenger.Broadcast("path_finder_ok");
    }

    public Node ToGrid(Vector3 world)
    {
        // Floor keeps points just below the origin out of cell 0: with origin x 0 and Tilesize 1,
        // a world x of -0.2 lands in cell -1.
        return new Node(Mathf.Floor((world.x - MapStartPosition.x) / Tilesize), Mathf.Floor((world.z - MapStartPosition.y) / Tilesize));
    }

    public Vector3 ToWorld(int x, int y)
    {
        // Gives the cell's centre at height 0: with origin (0, 0) and Tilesize 1, cell (2, 3) is
        // (2.5, 0, 3.5).
        return new Vector3(MapStartPosition.x + (x + 0.5f) * Tilesize, 0, MapStartPosition.y + (y + 0.5f) * Tilesize);
    }

    public bool IsFree(int x, int y)
    {
        return x >= 0 && y >= 0 && x < Width && y < Height && !blocked[x, y];
    }

    /// <summary>The world points of a shortest way from one point to another, or an empty list where there is none.</summary>
    public List<Vector3> FindPath(Vector3 from, Vector3 to)
    {
        Node s = ToGrid(from), e = ToGrid(to);
        int sx = (int)s.x, sy = (int)s.y, ex = (int)e.x, ey = (int)e.y;
        List<Vector3> path = new List<Vector3>();
        // An end or start that is outside the grid or blocked gives an empty list at once.
        if (!IsFree(ex, ey) || !IsFree(sx, sy))
            return path;
        Dictionary<int, int> came = new Dictionary<int, int>();
        Dictionary<int, float> cost = new Dictionary<int, float>();
        // Tuples sort by estimated total cost and then by cell id, so two cells with equal
        // estimates are both kept.
        SortedSet<(float, int)> open = new SortedSet<(float, int)>();
        int start = sx + sy * Width, goal = ex + ey * Width;
        cost[start] = 0;
        open.Add((0, start));
        while (open.Count > 0)
        {
            var current = open.Min;
            open.Remove(current);
            int c = current.Item2;
            if (c == goal)
                break;
            int cx = c % Width, cy = c / Width;
            for (int dx = -1; dx <= 1; dx++)
                for (int dy = -1; dy <= 1; dy++)
                {
                    if ((dx == 0 && dy == 0) || (!MoveDiagonal && dx != 0 && dy != 0))
                        continue;
                    int nx = cx + dx, ny = cy + dy;
                    if (!IsFree(nx, ny))
                        continue;
                    int n = nx + ny * Width;
                    // A diagonal step costs about the square root of 2 and a straight step costs
                    // 1.
                    float nc = cost[c] + ((dx != 0 && dy != 0) ? 1.4142f : 1f);
                    float old;
                    if (cost.TryGetValue(n, out old) && old <= nc)
                        continue;
                    // The old entry is removed with the same key it was added under, its old cost
                    // plus the same heuristic, so no cell sits in the set twice.
                    if (cost.ContainsKey(n))
                        open.Remove((old + Heuristic(nx, ny, ex, ey), n));
                    cost[n] = nc;
                    came[n] = c;
                    open.Add((nc + Heuristic(nx, ny, ex, ey), n));
                }
        }
        // An unreached goal has no came entry. When start equals goal, the loop below adds nothing
        // and the list stays empty.
        if (!came.ContainsKey(goal) && start != goal)
            return path;
        // Walks back from the goal along the came links, inserting at the front. The list runs
        // from the first step after the start to the goal, without the start cell.
        for (int at = goal; at != start; at = came[at])
            path.Insert(0, ToWorld(at % Width, at / Width));
        return path;
    }

    private static float Heuristic(int x, int y, int ex, int ey)
    {
        // The straight-line distance never exceeds the step cost of any way there, so the first
        // time the goal is taken from the set its cost is the shortest.
        return Mathf.Sqrt((x - ex) * (x - ex) + (y - ey) * (y - ey));
    }
}
