/*
 * Keeps one static big-map camera position; Vector3.zero means none saved.
 */
using UnityEngine;

public class BigMapPos
{
    public static Vector3 RecordPos = Vector3.zero;
}
