/*
 * Plays a guide trail that slides from start to end, with a target frame at end. Play scales both
 * points by 1280 / Screen.width, instantiates the prefab once, sizes the frame and schedules
 * PlayTrackEffect after 0.1 s. That shows the trail at once and then repeats it every 2.5 s plus
 * the tween duration. Each run is hidden 1.5 s plus the duration after it starts. Stop cancels the
 * repeat and hides everything, and OnDestroy cancels both timers.
 */
using UnityEngine;

class TrackEffect : MonoBehaviour
{
    private UISprite targetPostion;
    private TweenPosition tp;

    private Vector3 start, end;
    private GameObject trackEffect;
    private bool loop = true;

    private TimerTask showEffectTimerTask;
    private TimerTask hideEffectTimerTask;

    public void Play(Vector3 start, Vector3 end, Vector2 size, bool loop = true)
    {
        // On a 1920-wide screen the factor is 2/3, so (960, 540) becomes (640, 360).
        this.start = start * (1280f / Screen.width);
        this.end = end * (1280f / Screen.width);
        this.loop = loop;

        if (trackEffect == null)
        {
            GameObject go = ResourceLoader.Instantiate("Prefabs/BattleGuid/ButtomLeft_Movie");
            targetPostion = (UISprite)go.transform.Find("Target_Postion").GetComponent<UISprite>();
            go.SetActive(false);
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector2.one;
            trackEffect = go.transform.FindChild("Effect_guiji").gameObject;

            //指引光效
            GameObject effect_zhiyin = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_UIzhiyin", trackEffect.transform);


            trackEffect.transform.position = this.start;
            tp = trackEffect.GetComponent<TweenPosition>();
            go.SetActive(true);
        }

        targetPostion.gameObject.SetActive(true);
        targetPostion.transform.localPosition = this.end;
        targetPostion.width = (int)size.x;
        targetPostion.height = (int)size.y;

        TimerTaskManager.Instance.Register(PlayTrackEffect, 0.1f);
    }

    public void Stop()
    {
        if (trackEffect == null)
        {
            return;
        }
        TimerTaskManager.Instance.UnRegister(showEffectTimerTask);
        trackEffect.SetActive(false);
        targetPostion.gameObject.SetActive(false);
        TweenPosition tp = trackEffect.GetComponent<TweenPosition>();
        tp.ResetToBeginning();
    }

    private void PlayTrackEffect()
    {
        ShowEffect();
        // Cancels any earlier loop so that repeated Play calls do not stack repeats.
        TimerTaskManager.Instance.UnRegister(showEffectTimerTask);
        // With a 1 s tween, the trail restarts every 3.5 s and hides 2.5 s into each run, leaving
        // about 1 s empty between runs.
        showEffectTimerTask = TimerTaskManager.Instance.RegisterLoop(ShowEffect, 2.5f + tp.duration);
    }

    void OnDestroy()
    {
        TimerTaskManager.Instance.UnRegister(showEffectTimerTask);

        TimerTaskManager.Instance.UnRegister(hideEffectTimerTask);
    }

    private void HideEffect()
    {
        if (trackEffect == null)
        {
            return;
        }
        trackEffect.SetActive(false);
    }

    private void ShowEffect()
    {
        // Deactivates and snaps to start so the tween always restarts from the beginning.
        trackEffect.SetActive(false);
        trackEffect.transform.position = start;

        tp.from = start;
        tp.to = end;
        tp.ResetToBeginning();
        tp.PlayForward();
        trackEffect.SetActive(true);

        // Cancels the previous run's pending hide so it cannot cut this run short.
        TimerTaskManager.Instance.UnRegister(hideEffectTimerTask);
        hideEffectTimerTask = TimerTaskManager.Instance.Register(HideEffect, 1.5f + tp.duration);
    }
}
