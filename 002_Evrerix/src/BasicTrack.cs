/*
 * Holds a track's from and to points, an optional follow-up effect name, and a finish callback.
 */
using UnityEngine;

public class BasicTrack : MonoBehaviour
{
    public Vector3 to;
    public Vector3 from;
    public string subsequentEffect = null;

    public TrackFinishDelegate OnFinishDelegate;

    public delegate void TrackFinishDelegate(BasicTrack track);
}
