/*
 * Every 0.03 seconds, tweens a card to full scale when it lies within 80 units of its scroll
 * panel's centre, and to half scale otherwise. Each tween lasts 0.2 seconds.
 */
using UnityEngine;

public class CardSytemCardCenterScale : MonoBehaviour
{
    private UIScrollView mScrollView;
    private float timer = 0.03f;

    void Awake()
    {
        mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void LateUpdate()
    {
        timer -= Time.deltaTime;
        if (timer > 0)
        {
            return;
        }
        timer = 0.03f;

        if (mScrollView != null && mScrollView.panel != null)
        {
            Vector3[] v = mScrollView.panel.worldCorners;
            Vector3 centerPointPos = (v[2] + v[0]) * 0.5f;

            Transform transform = mScrollView.panel.cachedTransform;
            // The centre is converted from world space into the panel's local space before it is
            // compared with this card's localPosition.
            Vector3 pos = transform.InverseTransformPoint(centerPointPos);
            if (Vector3.Distance(this.transform.localPosition, pos) < 80f)
            {
                // A new tween starts on every check, even when the target scale has already been
                // reached; any existing TweenScale is destroyed first.
                TweenScale t = this.transform.GetComponent<TweenScale>();
                if (t == null)
                {
                    TweenScale.Begin(gameObject, 0.2f, Vector3.one);
                }
                else
                {
                    GameObject.Destroy(t);
                    TweenScale.Begin(gameObject, 0.2f, Vector3.one);
                }
            }
            else
            {
                TweenScale t = this.transform.GetComponent<TweenScale>();
                if (t == null)
                {
                    TweenScale.Begin(gameObject, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));
                }
                else
                {
                    GameObject.Destroy(t);
                    TweenScale.Begin(gameObject, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));
                }
            }
        }
    }
}
