/*
 * Scales a card by its distance from the centre of its panel, sampling every 0.05 seconds. It
 * plays the slide sound once each time the card stops moving.
 */
using System;
using UnityEngine;

public class CardSystemCardScale : MonoBehaviour
{
    private UIPanel panel;
    private float oldDistance;
    private bool isPassCenter;
    private float timer = 0.05f;
    private float size = 1f / 3f;

    void Awake()
    {
        panel = NGUITools.FindInParents<UIPanel>(gameObject);
    }
    void Update()
    {

        timer -= Time.deltaTime;
        if (timer > 0)
        {
            return;
        }
        timer = 0.05f;

        Vector3[] v = panel.worldCorners;
        Vector3 centerPointPos = (v[2] + v[0]) * 0.5f;
        float excursionDistance = Vector3.Distance(transform.position, centerPointPos);

        // A change under 0.02 since the last sample counts as settled: the sound plays once per
        // settle and the scale is left as it is.
        if (Math.Abs(oldDistance - excursionDistance) < 0.02f)
        {
            if (!isPassCenter)
            {
                isPassCenter = true;
                AudioManager.Play(AudioEnum.Audio_Slide_Card);
            }
            return;
        }
        else
        {
            isPassCenter = false;
        }

        oldDistance = excursionDistance;

        // Scale is 0.9 minus a third of the distance, so a card 0.6 world units from the centre
        // gets 0.9 - 0.2 = 0.7.
        float scaleValue = excursionDistance * size;
        scaleValue = 0.9f - scaleValue;
        transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
    }
}
