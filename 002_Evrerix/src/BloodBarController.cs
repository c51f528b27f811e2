/*
 * Maps each unit's viewer GameObject to its health-bar slider. The constructor subscribes to three
 * Messenger events, and Dispose unsubscribes and destroys every bar. Show creates a bar on the
 * first event for a viewer and reuses it afterwards, Hide only deactivates it, and Remove destroys
 * it and drops its key. FixedUpdate must be called by the owner each tick to fill the bars and
 * move them over their units.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's health bars: one per unit shown (SHOW_BLOOD), hidden (HIDE_BLOOD) or removed
/// (REMOVE_BLOOD) by its viewer; FixedUpdate puts each over its unit and fills it to the unit's
/// health.
/// </summary>
public class BloodBarController
{
    public const string BarPath = "UI/Battle/BloodBar";
    private readonly Dictionary<GameObject, UISlider> bars = new Dictionary<GameObject, UISlider>();

    public BloodBarController()
    {
        Messenger.AddListener<GameObject>(BattleEvent.SHOW_BLOOD.ToString(), Show);
        Messenger.AddListener<GameObject>(BattleEvent.HIDE_BLOOD.ToString(), Hide);
        Messenger.AddListener<GameObject>(BattleEvent.REMOVE_BLOOD.ToString(), Remove);
    }

    public int Count { get { return bars.Count; } }

    private void Show(GameObject viewer)
    {
        UISlider bar;
        // A repeated SHOW_BLOOD for the same viewer reactivates its existing bar instead of making
        // a second one.
        if (!bars.TryGetValue(viewer, out bar))
        {
            GameObject go = ResourceLoader.Instantiate(BarPath, LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer11000));
            bar = go.AddMissingComponent<UISlider>();
            bars[viewer] = bar;
        }
        bar.gameObject.SetActive(true);
    }

    private void Hide(GameObject viewer)
    {
        UISlider bar;
        if (bars.TryGetValue(viewer, out bar))
            bar.gameObject.SetActive(false);
    }

    private void Remove(GameObject viewer)
    {
        UISlider bar;
        if (!bars.TryGetValue(viewer, out bar))
            return;
        bars.Remove(viewer);
        Object.Destroy(bar.gameObject);
    }

    public void FixedUpdate()
    {
        SceneManager scene = SceneManager.Instance;
        foreach (KeyValuePair<GameObject, UISlider> pair in bars)
        {
            Puppet puppet = SceneUtil.FindPlayerByViewer(pair.Key);
            // Viewers whose puppet is no longer found, and hidden bars, keep their last value and
            // position.
            if (puppet == null || !pair.Value.gameObject.activeSelf)
                continue;
            // A puppet with 30 of 120 health fills the slider to 0.25. A MaxHp of 0 gives an empty
            // bar instead of a division by zero.
            pair.Value.value = puppet.VO.MaxHp > 0 ? (float)puppet.VO.CurHP / puppet.VO.MaxHp : 0;
            if (scene != null && scene.SceneCamera != null && scene.UICamera != null)
            {
                // Projects the unit through the scene camera to the screen, then back into the UI
                // camera's world, with z flattened to 0.
                Vector3 screen = scene.SceneCamera.WorldToScreenPoint(pair.Key.transform.position);
                Vector3 world = scene.UICamera.ScreenToWorldPoint(screen);
                pair.Value.transform.position = new Vector3(world.x, world.y, 0);
            }
        }
    }

    /// <summary>
    /// Unhooking first stops later events from creating bars after the controller is gone.
    /// </summary>
    public void Dispose()
    {
        Messenger.RemoveListener<GameObject>(BattleEvent.SHOW_BLOOD.ToString(), Show);
        Messenger.RemoveListener<GameObject>(BattleEvent.HIDE_BLOOD.ToString(), Hide);
        Messenger.RemoveListener<GameObject>(BattleEvent.REMOVE_BLOOD.ToString(), Remove);
        foreach (UISlider bar in bars.Values)
            Object.Destroy(bar.gameObject);
        bars.Clear();
    }
}
