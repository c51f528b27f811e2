/*
 * Plays a one-shot effect. Play activates the object, loads the effect prefab on first use and
 * reuses it afterwards, and restarts the alpha tweens on four named children. After 1.8 seconds it
 * hides the object, clears the UI priority manager's busy flag and runs the callback.
 */
using UnityEngine;
using System.Collections;

public class TipsLabelEffect : MonoBehaviour
{
    private GameObject sprite;
    private GameObject label;
    private GameObject trans_UIdtgxchengchi01s;
    private void Awake()
    {
        sprite = transform.FindChild("Sprite").gameObject;
        label = transform.FindChild("Label").gameObject;
        gameObject.SetActive(false);
    }

    public void Play(System.Action callAction)
    {
        gameObject.SetActive(true);
        // Loaded only once; later calls reactivate the same instance.
        if (trans_UIdtgxchengchi01s == null)
        {
            trans_UIdtgxchengchi01s = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIchengshitongguan", gameObject);
        }
        NGUITools.SetActive(trans_UIdtgxchengchi01s, true);
        string[] temp = { "cheng", "shi", "tong", "guan" };
        for (int i = 0; i < temp.Length; i++)
        {
            Transform t = trans_UIdtgxchengchi01s.transform.Find("zi/" + temp[i]);
            // Missing children or tweens are skipped so the rest still play.
            if (t == null)
            {
                continue;
            }
            TweenAlpha ta = t.GetComponent<TweenAlpha>();
            if (ta == null)
            {
                continue;
            }
            // Resetting before PlayForward restarts each fade from its start value on every Play.
            ta.ResetToBeginning();
            ta.PlayForward();
        }

        StartCoroutine(Hide(callAction));
    }

    private IEnumerator Hide(System.Action callAction)
    {
        yield return new WaitForSeconds(1.8f);
        gameObject.SetActive(false);
        SingletonMono<UIPriorityManager>.Instance.busy = false;
        if (callAction != null)
        {
            callAction();
        }
    }
}
