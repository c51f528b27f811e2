/*
 * Draws a path as two LineRenderers: a body through the points and a short header that ends at the
 * last point. Paths of four points or fewer clear both lines.
 */
using UnityEngine;
using System.Collections.Generic;
using Civil.Core;
using Civil.Modules.Battle;

public class PathTrackUtility : MonoBehaviour
{
    LineRenderer body;
    LineRenderer header;
    public bool ShowPath = false;

    void Awake()
    {
        ///部队选择轨迹表示
        header = transform.Find("header").GetComponent<LineRenderer>();
        body = transform.Find("body").GetComponent<LineRenderer>();
    }

    public void Clear()
    {
        header.SetVertexCount(0);
        body.SetVertexCount(0);
    }

    void draw(List<Vector3> source, bool standard = true)
    {
        int count = source.Count;
        if (count > 4)
        {
            List<Vector3> path = source;
            // Non-standard points are 2D, with x and y swapped onto the ground at height 0.2, so
            // (3, 5) becomes (5, 0.2, 3).
            if (!standard)
            {
                path = new List<Vector3>();
                for (int i = 0; i < source.Count; i++)
                {
                    path.Add(new Vector3(source[i].y, 0.2f, source[i].x));
                }
            }
            Vector3 last = path[count - 1];
            float dis = Vector3.Distance(last, path[count - 2]);
            // The body stops short of the tip: a last segment over 0.3 keeps every point and pulls
            // the final one back 0.2, so a 1.0 segment ends at 0.8.
            if (dis > 0.3f)
            {
                body.SetVertexCount(count);

                int end = count - 1;
                int i2 = 0;
                for (int i = 0; i < end; i++)
                {
                    body.SetPosition(i2, path[i]);
                    i2++;
                }

                Vector3 bEnd = Vector3.MoveTowards(path[end - 1], path[end], dis - 0.2f);
                body.SetPosition(end, bEnd);
            }
            else if (dis < 0.2f)
            {
                // When the last segment is very short, the body backs off to the last point more
                // than 0.2 away; if that gap exceeds 0.3, the body ends 0.2 short of the tip.
                int p = findHeaderPos(path, 0.2f);
                dis = Vector3.Distance(path[p], last);
                if (dis > 0.3f)
                {
                    body.SetVertexCount(p + 1);

                    int l = 0;
                    for (int i = 0; i < p; i++)
                    {
                        body.SetPosition(l, path[i]);
                        l++;
                    }
                    Vector3 bEnd = Vector3.MoveTowards(path[p], last, dis - 0.2f);
                    body.SetPosition(p, bEnd);
                }
                else
                {
                    drawLine(path, body, 0, p + 1);
                }
            }
            else
            {
                // Last segments between 0.2 and 0.3 just drop the final point.
                drawLine(path, body, 0, count - 1);
            }

            // The header runs from the last point more than 0.5 away to the tip.
            int h = findHeaderPos(path, 0.5f);
            List<Vector3> arr = new List<Vector3>();
            arr.Add(path[h]);
            arr.Add(last);

            drawLine(arr, header, 0, 0);
        }
        else
        {
            header.SetVertexCount(0);
            body.SetVertexCount(0);
        }
    }


    /// <param name="standard">传过来的路径点是否已经为标准路径点</param>
    public void DrawTrack(List<Vector3> source, bool standard = true, bool always = true)
    {
        // With always false, the path is drawn only when ShowPath is set.
        if (always == false && ShowPath == false)
            return;
        draw(source, standard);
    }

    /// <summary>
    /// e is an exclusive end index and 0 means the whole list, in which case s is ignored for the
    /// count.
    /// </summary>
    void drawLine(List<Vector3> path, LineRenderer line, int s = 0, int e = 0)
    {
        int len = e == 0 ? path.Count : e - s;
        int end = e == 0 ? path.Count : e;
        line.SetVertexCount(len);
        int i = s;
        int j = 0;
        while (i < end)
        {
            line.SetPosition(j, path[i]);
            i++;
            j++;
        }
    }

    /// <summary>
    /// Scans back from the second-last point and returns the first index farther than dis from the
    /// end, or 0 if there is none.
    /// </summary>
    int findHeaderPos(List<Vector3> path, float dis)
    {
        for (int i = path.Count - 2; i >= 0; i--)
        {
            if (Vector3.Distance(path[path.Count - 1], path[i]) > dis)
            {
                return i;
            }
        }

        return 0;
    }
}
