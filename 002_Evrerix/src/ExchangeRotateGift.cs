/*
 * TurnBack and TurnFront show a face at once and cancel any pending flip; TurnFrontDelay schedules
 * a flip that Update plays as a 180° turn about Y, swapping the shown child halfway through.
 */
using UnityEngine;

/// <summary>
/// A gift box that turns over: its "Front" child shows the gift, its "Back" child the closed box.
/// TurnFrontDelay waits, then turns it over during the given time.
/// </summary>
public class ExchangeRotateGift : MonoBehaviour
{
    private bool front;
    /// <summary>
    /// The game time at which the pending flip starts; -1 means no flip is pending.
    /// </summary>
    private float turnAt = -1;
    private float turnTime;
    private float turnStart;

    public bool isFront()
    {
        return front;
    }

    public void HideAll()
    {
        turnAt = -1;
        Show(false, false);
    }

    public void TurnBack()
    {
        turnAt = -1;
        front = false;
        Show(false, true);
        transform.localRotation = Quaternion.identity;
    }

    public void TurnFront()
    {
        turnAt = -1;
        front = true;
        Show(true, false);
        transform.localRotation = Quaternion.identity;
    }

    public void TurnFrontDelay(float delay, float time)
    {
        turnAt = Time.time + delay;
        turnTime = time;
    }

    void Update()
    {
        if (turnAt < 0 || Time.time < turnAt)
            return;
        // When a new flip begins, turnStart is raised to turnAt, so t counts from the scheduled
        // time.
        if (turnStart < turnAt)
            turnStart = turnAt;
        // A turnTime of zero or less finishes at once. For example, TurnFrontDelay(1, 0.5) called
        // at time 10 gives t = 0.5 at 11.25, a 90° turn.
        float t = turnTime <= 0 ? 1 : (Time.time - turnStart) / turnTime;
        if (t >= 1)
        {
            TurnFront();
            return;
        }
        transform.localRotation = Quaternion.Euler(0, 180 * t, 0);
        // At 90° the front child replaces the back; the front flag stops this from repeating.
        if (t >= 0.5f && !front)
        {
            front = true;
            Show(true, false);
        }
    }

    private void Show(bool showFront, bool showBack)
    {
        Transform f = transform.Find("Front");
        Transform b = transform.Find("Back");
        if (f != null)
            f.gameObject.SetActive(showFront);
        if (b != null)
            b.gameObject.SetActive(showBack);
    }
}
