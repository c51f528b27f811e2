/*
 * Holds a console demonstration of shortest paths from node 0 over a distance matrix, plus the
 * data types used for city route planning. Marx takes a flat n by n matrix; Find_way settles one
 * node at a time and keeps each node's best path, and Display prints them. Main reads the matrix
 * from the console and calls these in that order. PassedPath, EdgeNode and Edge carry the per-node
 * state and graph links for RoutePlanner and CityMapManager.
 */
using System;
using System.Collections;
using Config;

public class Marx
{
    private int[] distance;
    private int row;

    private ArrayList ways = new ArrayList();


    public Marx(int n, params int[] d)
    {
        row = n;
        // d must hold at least n*n values in row-major order, so the pair (i, j) sits at i*n + j.
        distance = new int[row * row];
        for (int i = 0; i < row * row; i++)
        {
            distance[i] = d[i];
        }
        for (int i = 0; i < row; i++)
        {
            // Every path list starts with node 0, the source.
            ArrayList temp = new ArrayList();
            int a = 0;
            temp.Add(a);
            ways.Add(temp);
        }
    }

    public void Find_way()
    {
        ArrayList set = new ArrayList(1);
        ArrayList vertex = new ArrayList(1);
        int[] point = new int[row];
        for (int i = 0; i < row; i++)
        {
            point[i] = i;
        }
        set.Add(point[0]);
        for (int i = 0; i < row; i++)
        {
            vertex.Add(point[i]);
        }
        vertex.RemoveAt(0);
        int[] temp = new int[row];
        // Row 0 of distance holds the best known length from node 0 to each node and is copied
        // into temp each round. Each round settles one node, so there are row - 1 rounds.
        for (int i = row - 1; i > 0; i--)
        {
            for (int k = 0; k < row; k++)
            {
                temp[k] = distance[k];
            }
            int min = (Int32) vertex[0];
            for (int j = 0; j < vertex.Count; j++)
            {
                int value = (Int32) vertex[j];
                if (temp[value] < temp[min])
                {
                    min = value;
                }
            }
            set.Add(point[min]);
            vertex.Remove(point[min]);
            ((ArrayList)ways[min]).Add(min);
            for (int j = 0; j < vertex.Count; j++)
            {
                int value = (Int32) vertex[j];
                int temp_d = value * row + min;
                bool flag = false;
                // The old length is kept only when it is strictly shorter, so on a tie the node
                // takes the path through min.
                if (temp[value] < temp[min] + distance[temp_d])
                {

                    temp[value] = temp[value];
                }
                else
                {
                    temp[value] = distance[temp_d] + temp[min];
                    flag = true;
                }

                // Written back to both row 0 and column 0 so the matrix stays symmetric for the
                // next round.
                distance[value] = temp[value];

                temp_d = value * row;
                distance[temp_d] = temp[value];

                //途径点
                if (flag)
                {
                    // The node copies min's path, which already ends with min. E.g. with d01 = 4,
                    // d02 = 10 and d12 = 3, round one settles node 1 with [0, 1], and node 2 drops
                    // to 7 and copies [0, 1]. Round two settles node 2 with [0, 1, 2], and row 0
                    // ends as 0, 4, 7.
                    ArrayList a = (ArrayList)ways[value];
                    ArrayList b = (ArrayList)ways[min];
                    a.Clear();
                    for (int q = 0, max = b.Count; q < max; q++)
                    {
                        a.Add(b[q]);
                    }
                }
            }
        }


    }

    public void Display()
    {
        Console.WriteLine("中心到各点的最短路径如下: \n\n");

        int j = 0;

        for (int i = 0; i < ways.Count; i++)
        {
            ArrayList a = (ArrayList)ways[i];
            for (int q = 0, max = a.Count; q < max; q++)
            {
                // Nodes are printed numbered from 1, so node 0 shows as V1.
                Console.Write("V{0} -- ", (Int32)a[q] + 1);
            }

            Console.WriteLine("    路径长 {0}", distance[j++]);
        }

    }

    class MainEnterPoint
    {
        static void Main(string[] args)
        {
            int n;
            Console.Write("请输入点个数（含配送中心点）: ");
            Int32.TryParse( Console.ReadLine(),out n);
            Console.WriteLine("各点分别为: \n");
            for (int i = 0; i < n; i++)
            {
                Console.Write("V{0} ", i);
            }
            Console.Write("  假定第一个点是配送中心");

            // The large number for a missing link is added to path lengths, so it must leave room
            // below int.MaxValue.
            Console.WriteLine("\n\n输入各点之间的距离(无通径的用个大整数表示)\n");
            int[] d = new int[n * n];
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    int num;
                    Console.Write("V{0} 到 V{1}的距离是:  ", i, j);
                    // Input that fails to parse leaves num at 0.
                    Int32.TryParse(Console.ReadLine(), out num);
                    d[i * n + j] = num;
                    Console.WriteLine();
                }
            }

            // 距离对称化处理，使两点间距离对称 
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (i == j)
                    {
                        d[i * n + j] = 0;
                    }

                    d[j * n + i] = d[i * n + j];
                }
            }

            Marx m = new Marx(n, d);
            Console.WriteLine();
            m.Find_way(); //查找最短路径
            m.Display(); //输出结果
        }

    }
}


public class PassedPath
{
    /// <summary>
    /// 当前节点ID。
    /// </summary>
    string curNodeID;
    /// <summary>
    /// 是否已经处理。
    /// </summary>
    bool beProcessed;
    /// <summary>
    /// 经过边的权值。
    /// </summary>
    double weight;
    /// <summary>
    /// 经过结点的ID列表。
    /// </summary>
    ArrayList passedIDList;

    /// <summary>
    /// 构造一个PassedPath对象。
    /// </summary>
    /// <param name="ID">当前节点ID。</param>
    public PassedPath(string ID)
    {
        curNodeID = ID;
        // RoutePlanner never picks a node whose weight is still Double.MaxValue.
        weight = Double.MaxValue;
        passedIDList = new ArrayList();
        beProcessed = false;
    }
    /// <summary>
    /// 设置是否已经处理。
    /// </summary>
    public bool BeProcessed
    {
        get { return beProcessed; }
        set { beProcessed = value; }
    }
    /// <summary>
    /// 获取当前节点ID。
    /// </summary>
    public string CurNodeID
    {
        get { return curNodeID; }
    }
    /// <summary>
    /// 设置或获取经过边的权值。
    /// </summary>
    public double Weight
    {
        get { return weight; }
        set { weight = value; }
    }
    /// <summary>
    /// 获取经过ID列表。
    /// </summary>
    public ArrayList PassedIDList
    {
        get { return passedIDList; }
    }
}
public class EdgeNode   //表结点类
{
    string iD;
    ArrayList edgeList;   // List<Edge> 

    public EdgeNode(string id)
    {
        iD = id;
        edgeList = new ArrayList();
    }

    public string ID
    {
        get { return iD; }
    }//获取edgenode的ID

    public ArrayList EdgeList
    {
        get { return edgeList; }
    }
}
public class Edge  //边类
{
    public string StartNodeID;      // 源顶点 
    public string EndNodeID;        // 目标顶点

    public double Weight;           // 权值
    /// <summary>
    /// Set only on the forward edge built by CityMapManager.AddEdge; the reverse edge leaves it
    /// null.
    /// </summary>
    public City_waypointData WayPoints ;

    public Edge()
    {
    }
}
