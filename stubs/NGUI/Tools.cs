// Stand-in for NGUI's helpers: NGUITools, NGUIMath, BetterList<T> and RealTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class NGUITools
{
    public static float soundVolume { get; set; } = 1;

    /// <summary>A copy of the prefab (or a new empty object) under the parent, at the parent's layer, with an identity local transform.</summary>
    public static GameObject AddChild(GameObject parent) => AddChild(parent, true);
    public static GameObject AddChild(GameObject parent, bool undo)
    {
        var go = new GameObject();
        Attach(parent, go);
        return go;
    }
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        var go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }
    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        var t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        var w = AddChild<T>(go);
        w.depth = CalculateNextDepth(go);
        return w;
    }
    public static int CalculateNextDepth(GameObject go)
    {
        var ws = go.GetComponentsInChildren<UIWidget>();
        return ws.Length == 0 ? 0 : ws.Max(w => w.depth) + 1;
    }
    public static BoxCollider AddWidgetCollider(GameObject go) => AddWidgetCollider(go, false);
    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        var bc = go.AddMissingComponent<BoxCollider>();
        var w = go.GetComponent<UIWidget>();
        if (w != null) { var o = w.pivotOffset; bc.center = new Vector3((0.5f - o.x) * w.width, (0.5f - o.y) * w.height, 0); bc.size = new Vector3(w.width, w.height, 0); }
        else { var b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, considerInactive); bc.center = b.center; bc.size = new Vector3(b.size.x, b.size.y, 0); }
        return bc;
    }
    public static void UpdateWidgetCollider(GameObject go) => AddWidgetCollider(go);

    public static void SetActive(GameObject go, bool state) => SetActive(go, state, true);
    /// <summary>
    /// compatibilityMode is ignored here, while NGUI's SetActive uses it.
    /// </summary>
    public static void SetActive(GameObject go, bool state, bool compatibilityMode) { if (go != null) go.SetActive(state); }
    public static void SetActiveSelf(GameObject go, bool state) { if (go != null) go.SetActive(state); }
    public static void SetActiveChildren(GameObject go, bool state) { foreach (Transform t in go.transform) t.gameObject.SetActive(state); }
    public static bool GetActive(GameObject go) => go != null && go.activeInHierarchy;
    public static bool GetActive(Behaviour mb) => mb != null && mb.enabled && mb.gameObject.activeInHierarchy;

    public static T FindInParents<T>(GameObject go) where T : Component => go == null ? null : go.GetComponentInParent<T>();
    public static T FindInParents<T>(Transform t) where T : Component => t == null ? null : t.gameObject.GetComponentInParent<T>();
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        var ui = UICamera.list.FirstOrDefault(c => c.cachedCamera != null && (c.cachedCamera.cullingMask & mask) != 0);
        if (ui != null) return ui.cachedCamera;
        return Camera.allCameras.FirstOrDefault(c => (c.cullingMask & mask) != 0);
    }
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform t in go.transform) SetLayer(t.gameObject, layer);
    }
    public static void MarkParentAsChanged(GameObject go) { foreach (var r in go.GetComponentsInChildren<UIRect>()) r.ParentHasChanged(); }
    /// <summary>
    /// Does nothing here; NGUI marks the object dirty in the editor so that its changes are saved.
    /// </summary>
    public static void SetDirty(Object o) { }

    public static void Destroy(Object obj)
    {
        if (!obj) return;
        if (obj is GameObject go) go.transform.parent = null;
        // Object.Destroy is always used here; NGUI's Destroy calls DestroyImmediate when the
        // application is not playing.
        Object.Destroy(obj);
    }
    public static void DestroyImmediate(Object obj) { if (obj) Object.DestroyImmediate(obj); }
    public static void DestroyChildren(this Transform t) { foreach (Transform c in t) Destroy(c.gameObject); }

    /// <summary>A UI root with a camera and a panel, for UI made in code.</summary>
    public static UIPanel CreateUI(bool advanced3D) => CreateUI(null, advanced3D, -1);
    public static UIPanel CreateUI(bool advanced3D, int layer) => CreateUI(null, advanced3D, layer);
    public static UIPanel CreateUI(Transform trans, bool advanced3D, int layer)
    {
        var root = trans != null ? FindInParents<UIRoot>(trans.gameObject) : UIRoot.list.FirstOrDefault();
        if (root == null)
        {
            var go = new GameObject("UI Root");
            if (layer >= 0) go.layer = layer;
            root = go.AddComponent<UIRoot>();
            var cam = AddChild<Camera>(go.gameObject);
            cam.gameObject.AddComponent<UICamera>();
        }
        var panel = root.GetComponent<UIPanel>() ?? root.gameObject.AddComponent<UIPanel>();
        return panel;
    }
    public static AudioSource PlaySound(AudioClip clip) => PlaySound(clip, 1, 1);
    public static AudioSource PlaySound(AudioClip clip, float volume) => PlaySound(clip, volume, 1);
    /// <summary>
    /// Plays nothing and returns null here; NGUI plays the clip through an AudioSource on the
    /// scene's audio listener and returns that source.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) => null;
    public static string GetHierarchy(GameObject obj)
    {
        var path = obj.name;
        for (var t = obj.transform.parent; t != null; t = t.parent) path = t.name + "\\" + path;
        return path;
    }
    public static Vector3[] GetSides(this Camera cam) => GetSides(cam, Mathf.Lerp(cam.nearClipPlane, cam.farClipPlane, 0.5f), null);
    public static Vector3[] GetSides(this Camera cam, float depth, Transform relativeTo)
    {
        var c = new[] { new Vector3(0, 0.5f, depth), new Vector3(0.5f, 1, depth), new Vector3(1, 0.5f, depth), new Vector3(0.5f, 0, depth) };
        return c.Select(v => { var w = cam.ViewportToWorldPoint(v); return relativeTo != null ? relativeTo.InverseTransformPoint(w) : w; }).ToArray();
    }
}

public static class NGUIMath
{
    /// <summary>The bounds of the widgets under content, in relativeTo's local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) => CalculateRelativeWidgetBounds(relativeTo, content, false);
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
        bool any = false;
        Vector3 mn = Vector3.zero, mx = Vector3.zero;
        foreach (var w in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled) continue;
            foreach (var c in w.worldCorners)
            {
                var p = relativeTo.InverseTransformPoint(c);
                if (!any) { mn = mx = p; any = true; }
                else { mn = Vector3.Min(mn, p); mx = Vector3.Max(mx, p); }
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        var b = new Bounds(mn, Vector3.zero);
        b.Encapsulate(mx);
        return b;
    }
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) => CalculateRelativeWidgetBounds(trans, trans, false);
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) => CalculateRelativeWidgetBounds(trans, trans, considerInactive);
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        var ws = trans.GetComponentsInChildren<UIWidget>();
        if (ws.Length == 0) return new Bounds(trans.position, Vector3.zero);
        var b = new Bounds(ws[0].worldCorners[0], Vector3.zero);
        foreach (var w in ws) foreach (var c in w.worldCorners) b.Encapsulate(c);
        return b;
    }
    public static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1) deltaTime = 1;
        int ms = Mathf.RoundToInt(deltaTime * 1000);
        deltaTime = 0.001f * strength;
        float cumulative = 0;
        for (int i = 0; i < ms; ++i) cumulative = Mathf.Lerp(cumulative, 1, deltaTime);
        return cumulative;
    }
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime) => Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
    public static float SpringLerp(float from, float to, float strength, float deltaTime) => Mathf.Lerp(from, to, SpringLerp(strength, deltaTime));
    public static int ColorToInt(Color c)
    {
        Color32 c32 = c;
        return (c32.r << 24) | (c32.g << 16) | (c32.b << 8) | c32.a;
    }
    public static Color IntToColor(int val) =>
        new Color(((val >> 24) & 0xFF) / 255f, ((val >> 16) & 0xFF) / 255f, ((val >> 8) & 0xFF) / 255f, (val & 0xFF) / 255f);
    public static string DecimalToHex24(int num) => (num & 0xFFFFFF).ToString("X6");
    /// <summary>
    /// A character that is not a hex digit throws a FormatException here; NGUI's HexToDecimal
    /// returns a value instead of throwing.
    /// </summary>
    public static int HexToDecimal(char ch) => Convert.ToInt32(ch.ToString(), 16);
}

/// <summary>NGUI's growable list with a public buffer.</summary>
public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer = new T[0];
    public int size;
    public T this[int i] { get => buffer[i]; set => buffer[i] = value; }
    public void Add(T item)
    {
        if (size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, size * 2));
        buffer[size++] = item;
    }
    public void Insert(int index, T item)
    {
        if (index < 0 || index >= size) { Add(item); return; }
        Add(item);
        Array.Copy(buffer, index, buffer, index + 1, size - 1 - index);
        buffer[index] = item;
    }
    public bool Contains(T item) => IndexOf(item) >= 0;
    public int IndexOf(T item) { for (int i = 0; i < size; i++) if (Equals(buffer[i], item)) return i; return -1; }
    public bool Remove(T item) { int i = IndexOf(item); if (i < 0) return false; RemoveAt(i); return true; }
    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size) return;
        --size;
        Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default;
    }
    public T Pop() { if (size == 0) return default; var v = buffer[--size]; buffer[size] = default; return v; }
    public void Clear() { size = 0; }
    public void Release() { size = 0; buffer = new T[0]; }
    public T[] ToArray() { var a = new T[size]; Array.Copy(buffer, a, size); return a; }
    public void Sort(Comparison<T> comparer) => Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer));
    public IEnumerator<T> GetEnumerator() { for (int i = 0; i < size; i++) yield return buffer[i]; }
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>Time that ignores the time scale: the frame clock.</summary>
public class RealTime : MonoBehaviour
{
    public static float time => Time.realtimeSinceStartup;
    public static float deltaTime => Time.unscaledDeltaTime;
}
