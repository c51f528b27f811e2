/*
 * Steers this object toward a target GameObject each frame along an arc, then stops and broadcasts
 * callback once it is within the check distance. Init sets the target and starts the coroutine.
 */
using System.Collections;
using UnityEngine;
using Civil.Const;

public class AutoTrack : MonoBehaviour
{

    public float Speed = 20.0f;

    private GameObject Target = null;
    private float distanceToTarget;

    private bool move = true;

    private float checkDic = 0.5f;

    public void Init(GameObject obj, float check = 0.5f)
    {
        Target = obj;
        this.move = true;
        checkDic = check;
        distanceToTarget = (Vector3.Distance(Target.transform.position, this.gameObject.transform.position));
        StartCoroutine(Shoot());
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    IEnumerator Shoot()
    {
        while (move)
        {
            if (Target == null || Target.transform == null) yield break;
            Vector3 targetPos = Target.transform.position;
            this.transform.LookAt(targetPos);
            // The upward pitch scales with remaining over initial distance, so halfway gives 22.5
            // degrees; near the start it is clamped to 42.
            float angle = Mathf.Min(1.0f, Vector3.Distance(this.transform.position, targetPos) / distanceToTarget) * 45.0f;
            this.transform.rotation *= Quaternion.Euler(Mathf.Clamp(-angle, -42f, 42f), 0, 0);

            float currentDist = Vector3.Distance(this.transform.position, Target.transform.position);

            // The step is capped at the remaining distance, so it never passes the target.
            this.transform.Translate(Vector3.forward * Mathf.Min(Speed * Time.deltaTime, currentDist));
            if (currentDist < checkDic)
            {
               
                move = false;
                Target = null;
                BroadcastMessage("callback");
            }
            yield return null;
        }
    }

    void callback()
    {
        move = false;
        Target = null;
    }
}
