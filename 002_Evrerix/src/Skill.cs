/*
 * Wraps a skill's GameObject: Sync_Dead fades it to zero alpha over one second, and Dispose
 * destroys it.
 */
using UnityEngine;

public class Skill
{
	public Skill(GameObject obj)
    {
        Viewer = obj;
    }
	public GameObject Viewer { get; private set; }
    public void Dispose(bool gc = false)
    {

        UnityEngine.Object.Destroy(this.Viewer);
    }

    public void Sync_Dead()
    {
        TweenAlpha.Begin(Viewer, 1, 0);
    }
}
