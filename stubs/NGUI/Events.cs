// Stand-in for NGUI's events: UICamera (which sends OnClick, OnPress, … to an object), UIEventListener and EventDelegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>No screen input: events reach objects through Notify (or a test's Click), as NGUI's camera would send them.</summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos, lastPos, delta, totalDelta;
        public GameObject current, pressed, dragged, last;
        public float pressTime, clickTime;
        public bool dragStarted;
    }
    public enum ControlScheme { Mouse, Touch, Controller }

    public static List<UICamera> list = new List<UICamera>();
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static UICamera current;
    public static Camera currentCamera;
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition;
    public static Vector3 lastWorldPosition;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;
    public static GameObject fallThrough;
    public static GameObject genericEventHandler;
    public static bool isDragging;
    public static ControlScheme currentScheme = ControlScheme.Mouse;
    public static Camera mainCamera => list.Count > 0 ? list[0].cachedCamera : Camera.main;
    public static UICamera first => list.Count > 0 ? list[0] : null;
    public static bool inputHasFocus;
    /// <summary>
    /// Always zero here; NGUI's UICamera counts the touches that are currently held down.
    /// </summary>
    public static int touchCount => 0;

    public LayerMask eventReceiverMask = -1;
    public bool useMouse = true, useTouch = true, useKeyboard = true;
    public Camera cachedCamera => GetComponent<Camera>();

    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>Sends an NGUI event (OnClick, OnPress, OnDrag, …) to the object's scripts, as a touch would.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        var before = currentTouch;
        if (currentTouch == null) currentTouch = new MouseOrTouch { current = go, pressed = go };
        try
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
            if (genericEventHandler != null && genericEventHandler != go) genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
        finally { currentTouch = before; }
    }
    /// <summary>A whole click: press, release, then OnClick, on an active object whose collider is enabled.</summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        var col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        var touch = new MouseOrTouch { current = go, pressed = go, last = go };
        var before = currentTouch;
        currentTouch = touch;
        try
        {
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
        finally { currentTouch = before; }
        return true;
    }
    public static bool IsPressed(GameObject go) => currentTouch != null && currentTouch.pressed == go;
    /// <summary>
    /// Always false here, and no hit is stored; NGUI's UICamera raycasts through its cameras into
    /// the scene and records what it hits.
    /// </summary>
    public static bool Raycast(Vector3 inPos) => false;
    /// <summary>
    /// This stub matches on eventReceiverMask; NGUI's UICamera picks the first camera whose culling
    /// mask contains the layer.
    /// </summary>
    public static UICamera FindCameraForLayer(int layer) => list.Find(c => (c.eventReceiverMask.value & (1 << layer)) != 0);
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public object parameter;
    public VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd, onDragOver, onDragOut;
    public BoolDelegate onHover, onPress, onSelect;
    public FloatDelegate onScroll;
    public VectorDelegate onDrag;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;

    void OnSubmit() => onSubmit?.Invoke(gameObject);
    void OnClick() => onClick?.Invoke(gameObject);
    void OnDoubleClick() => onDoubleClick?.Invoke(gameObject);
    void OnHover(bool isOver) => onHover?.Invoke(gameObject, isOver);
    void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);
    void OnSelect(bool selected) => onSelect?.Invoke(gameObject, selected);
    void OnScroll(float delta) => onScroll?.Invoke(gameObject, delta);
    void OnDragStart() => onDragStart?.Invoke(gameObject);
    void OnDrag(Vector2 delta) => onDrag?.Invoke(gameObject, delta);
    void OnDragOver() => onDragOver?.Invoke(gameObject);
    void OnDragOut() => onDragOut?.Invoke(gameObject);
    void OnDragEnd() => onDragEnd?.Invoke(gameObject);
    void OnDrop(GameObject go) => onDrop?.Invoke(gameObject, go);
    void OnKey(KeyCode key) => onKey?.Invoke(gameObject, key);

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    public static UIEventListener Get(Component c) => Get(c.gameObject);
}

/// <summary>A callback kept in an NGUI list (a button's onClick, a tween's onFinished): a delegate, or a target and a method name.</summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();
    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    Callback cached;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool isValid => cached != null || (target != null && !string.IsNullOrEmpty(methodName));
    public bool isEnabled => isValid && (target == null || target.enabled);
    public void Set(Callback call) { cached = call; if (call?.Target is MonoBehaviour mb) target = mb; methodName = call?.Method.Name; }
    public void Clear() { cached = null; target = null; methodName = null; }

    public bool Execute()
    {
        if (cached != null) { cached(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        // Only parameterless methods are found here; NGUI's EventDelegate can also call methods
        // that take parameters, filled from its own parameter list.
        var m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return false;
        m.Invoke(target, null);
        return true;
    }

    public bool Equals(Callback call) => cached == call;

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray())
        {
            if (d == null) continue;
            d.Execute();
            if (d.oneShot) list.Remove(d);
        }
    }
    public static bool IsValid(List<EventDelegate> list) => list != null && list.Exists(d => d != null && d.isValid);
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }
    public static void Set(List<EventDelegate> list, EventDelegate del) { if (list == null) return; list.Clear(); list.Add(del); }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback) => Add(list, callback, false);
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        var found = list.Find(d => d != null && d.Equals(callback));
        if (found != null) return found;
        var n = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(n);
        return n;
    }
    public static void Add(List<EventDelegate> list, EventDelegate ev) => Add(list, ev, ev.oneShot);
    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || list.Contains(ev)) return;
        ev.oneShot = oneShot;
        list.Add(ev);
    }
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        return list.RemoveAll(d => d != null && d.Equals(callback)) > 0;
    }
    public static bool Remove(List<EventDelegate> list, EventDelegate ev) => list != null && list.Remove(ev);
}
