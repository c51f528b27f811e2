/*
 * Plays a cloud-parting animation when the first fog-of-war message arrives. Play resets the
 * cloud's first two children to the origin, disables every position tween and restarts them all.
 * On finish it hides the cloud and broadcasts FINISHED_CLOUD_SPLASH.
 */
using UnityEngine;

public class CloudSplashPanel : WindowLayerBase
{
    public BigMapInstance instance;
    GameObject goCloudSplash;

    public override void Initialize()
    {
        goCloudSplash = Find("CloudSplash") as GameObject;
        Messenger.AddListener("bm_fog_of_war_first_time", Play);
    }

    public void SetToBegin()
    {
        goCloudSplash.SetActive(true);
        Transform t = goCloudSplash.transform;
        t.GetChild(0).localPosition = Vector3.zero;
        t.GetChild(1).localPosition = Vector3.zero;

        TweenPosition[] tweenPos = goCloudSplash.GetComponentsInChildren<TweenPosition>(true);
        foreach (TweenPosition tp in tweenPos)
        {
            tp.enabled = false;
        }
    }

    void Play()
    {
        SetToBegin();
        TweenPosition[] tweenPos = goCloudSplash.GetComponentsInChildren<TweenPosition>(true);
        foreach (TweenPosition tp in tweenPos)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
            // The finish callback is set on every tween, so the hide and the broadcast run once
            // for each tween that completes.
            tp.SetOnFinished(CloudSplashFinished);
        }
    }

    void CloudSplashFinished()
    {
        goCloudSplash.SetActive(false);
        Messenger.Broadcast(BigMapEvent.FINISHED_CLOUD_SPLASH.ToString());
    }

    public override void Dispose()
    {
        Messenger.RemoveListener("bm_fog_of_war_first_time", Play);
    }
}
