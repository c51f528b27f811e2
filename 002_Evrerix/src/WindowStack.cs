using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open windows, the newest on top. OpenWindow builds a window from its view under its layer: the view is
/// made inactive, the window's script is added and initialised, then the view is shown. A window already open is
/// shown again and moved to the top. Listeners hear each opening and closing.
/// </summary>
public class WindowStack
{
    private static WindowStack instance;
    private readonly List<WindowBase> windows = new List<WindowBase>();
    private readonly List<WindowListener> listeners = new List<WindowListener>();

    public static WindowStack Instance
    {
        get
        {
            if (instance == null)
                instance = new WindowStack();
            return instance;
        }
    }

    public int Count
    {
        get { return windows.Count; }
    }

    public void AddListener(WindowListener listener)
    {
        listeners.Add(listener);
    }

    public void RemoveListener(WindowListener listener)
    {
        listeners.Remove(listener);
    }

    private void Notify(WindowEvent evt, WindowBase window)
    {
        foreach (WindowListener l in listeners.ToArray())
            l.Execute(evt, window);
    }

    public WindowBase OpenWindow(WindowRes res)
    {
        return OpenWindow(res, null, false);
    }

    public WindowBase OpenWindow(WindowRes res, WindowBase parent)
    {
        return OpenWindow(res, parent, false);
    }

    /// <summary>
    /// Opens the window of res (res null throws ArgumentNullException); with closeParent the parent closes once it
    /// is open. A res whose name has no window class logs an error and gives null.
    /// </summary>
    public WindowBase OpenWindow(WindowRes res, WindowBase parent, bool closeParent)
    {
        if (res == null)
            throw new ArgumentNullException("res");
        WindowBase window = GetWindow(res);
        if (window == null)
        {
            Type type = res.WindowType;
            GameObject go = ResourceLoader.Instantiate(res.Path, LayerHolder.GetLayerRootObject(res.Layer));
            go.SetActive(false);
            // a window whose class has another name carries it on its view's root
            window = type != null ? (WindowBase)(go.GetComponent(type) ?? go.AddComponent(type)) : go.GetComponent<WindowBase>();
            if (window == null)
            {
                UnityEngine.Object.Destroy(go);
                Debug.LogError("WindowStack: no window class for " + res);
                return null;
            }
            window.Res = res;
            window.ParentWindow = parent;
            windows.Add(window);
            Notify(WindowEvent.weOpen, window);
            go.SetActive(true); // Awake initializes the window, active, before its OnEnable
        }
        else
        {
            windows.Remove(window);
            windows.Add(window);
            window.ParentWindow = parent;
            Notify(WindowEvent.weOpen, window);
        }
        window.DoShow();
        Notify(WindowEvent.weOpenAfter, window);
        if (closeParent && parent != null && parent != window)
            CloseWindow(parent);
        return window;
    }

    /// <summary>The open window of res, or null.</summary>
    public WindowBase GetWindow(WindowRes res)
    {
        return windows.Find(w => w != null && w.Res == res);
    }

    public bool IsWindowExist(WindowRes res)
    {
        return GetWindow(res) != null;
    }

    /// <summary>Whether any window is open.</summary>
    public bool IsWindowExist()
    {
        return windows.Exists(w => w != null);
    }

    public WindowBase Top
    {
        get { return windows.Count == 0 ? null : windows[windows.Count - 1]; }
    }

    public void CloseWindow(WindowRes res)
    {
        WindowBase window = GetWindow(res);
        if (window != null)
            CloseWindow(window);
    }

    /// <summary>Hides, disposes and destroys the window; a window not on the stack is left alone.</summary>
    public void CloseWindow(WindowBase window)
    {
        if (!windows.Contains(window))
            return;
        Notify(WindowEvent.weCloseBefore, window);
        windows.Remove(window);
        window.DoClose();
        UnityEngine.Object.Destroy(window.gameObject);
        Notify(WindowEvent.weClose, window);
    }

    /// <summary>Closes every window, the newest first.</summary>
    public void DestoryAll()
    {
        for (int i = windows.Count - 1; i >= 0; i--)
            if (i < windows.Count)
                CloseWindow(windows[i]);
    }
}
