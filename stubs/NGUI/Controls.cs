// Stand-in for NGUI's controls: buttons, toggles, bars and sliders, input, scroll views, drag and drop, springs and the typewriter effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }
    public GameObject tweenTarget;
    public Color hover = Color.white, pressed = Color.gray, disabledColor = Color.gray;
    public float duration = 0.2f;
    protected State mState = State.Normal;
    public State state { get => mState; set => SetState(value, false); }
    public Color defaultColor { get; set; } = Color.white;
    /// <summary>
    /// Setting isEnabled does nothing in this stub. NGUI's UIButtonColor sets the component's
    /// enabled flag.
    /// </summary>
    public virtual bool isEnabled { get { var c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); } set { } }
    /// <summary>
    /// This base SetState only records the state. NGUI also tweens the tween target's colour
    /// towards the colour for that state over duration.
    /// </summary>
    public virtual void SetState(State s, bool instant) { mState = s; }
    /// <summary>
    /// Empty in this stub. In NGUI it puts the tween target back to its default colour.
    /// </summary>
    public void ResetDefaultColor() { }
    protected virtual void OnPress(bool isPressed) { if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false); }
}

/// <summary>Runs its onClick list when clicked while enabled; a disabled button shows its disabled state and turns its collider off.</summary>
public class UIButton : UIButtonColor
{
    public static UIButton current;
    public bool dragHighlight;
    public string hoverSprite = "", pressedSprite = "", disabledSprite = "";
    public bool pixelSnap;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    string mNormalSprite;

    public string normalSprite
    {
        get => mNormalSprite ?? (GetComponent<UISprite>()?.spriteName ?? "");
        set { mNormalSprite = value; var s = GetComponent<UISprite>(); if (s != null && mState == State.Normal) s.spriteName = value; }
    }
    public override bool isEnabled
    {
        get => base.isEnabled;
        set
        {
            var c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }
    public override void SetState(State s, bool instant)
    {
        base.SetState(s, instant);
        var sprite = GetComponent<UISprite>();
        if (sprite == null) return;
        string name = s == State.Disabled ? disabledSprite : s == State.Pressed ? pressedSprite : s == State.Hover ? hoverSprite : mNormalSprite;
        if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }
    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

public class UIButtonScale : MonoBehaviour { public Transform tweenTarget; public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f); }
public class UIPlaySound : MonoBehaviour { public AudioClip audioClip; }

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public UIWidget activeSprite;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mValue, mStarted;

    public bool value
    {
        get => mStarted ? mValue : startsActive;
        set { if (!mStarted) startsActive = value; else if (group == 0 || value || optionCanBeNone || !mValue) Set(value); }
    }
    public bool isChecked { get => value; set => this.value = value; }
    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }
    void Start() { if (!mStarted) { mStarted = true; mValue = !startsActive; Set(startsActive); } }
    void OnClick() { if (enabled) value = !value; }

    public void Set(bool state)
    {
        if (!mStarted) { mStarted = true; mValue = !state; }
        if (mValue == state) return;
        if (state && group != 0)
            foreach (var t in list.ToArray()) if (t != this && t.group == group && t.mValue) t.Set(false);
        mValue = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1 : 0;
        var before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }
    public static UIToggle GetActiveToggle(int group) => list.FirstOrDefault(t => t.group == group && t.value);
}

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UIWidget foregroundWidget, backgroundWidget;
    public FillDirection fillDirection;
    public int numberOfSteps;
    protected float mValue = 1;

    public float value
    {
        get => numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue;
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            // Only a Filled foreground sprite follows the value here. NGUI also resizes or moves
            // other foreground widgets and the thumb to match.
            if (foregroundWidget is UIBasicSprite s && s.type == UIBasicSprite.Type.Filled) s.fillAmount = this.value;
            var before = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = before; }
        }
    }
    public float alpha { get => foregroundWidget != null ? foregroundWidget.alpha : 1; set { if (foregroundWidget != null) foregroundWidget.alpha = value; if (backgroundWidget != null) backgroundWidget.alpha = value; } }
    /// <summary>
    /// Empty in this stub. NGUI re-applies the value to the foreground and thumb.
    /// </summary>
    public void ForceUpdate() { }
}
public class UISlider : UIProgressBar { public float sliderValue { get => value; set => this.value = value; } }
public class UIScrollBar : UISlider
{
    public float barSize { get; set; } = 1;
    public float scrollValue { get => value; set => this.value = value; }
}
public class UIWidgetContainer : MonoBehaviour { }

public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }
    public enum KeyboardType { Default, ASCIICapable, NumberPad }
    public static UIInput current;
    public static UIInput selection;
    public UILabel label;
    public int characterLimit;
    public InputType inputType;
    public Validation validation;
    public KeyboardType keyboardType;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue = "", mDefaultText = "";

    public string defaultText { get => mDefaultText; set { mDefaultText = value ?? ""; if (label != null && mValue.Length == 0) label.text = mDefaultText; } }
    public string value
    {
        get => mValue;
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            if (label != null) label.text = v.Length > 0 ? v : mDefaultText;
            var before = current; current = this;
            try { EventDelegate.Execute(onChange); } finally { current = before; }
        }
    }
    public string text { get => value; set => this.value = value; }
    public bool isSelected { get => selection == this; set { selection = value ? this : selection == this ? null : selection; } }
    public void RemoveFocus() { isSelected = false; }
    public void Submit() { var before = current; current = this; try { EventDelegate.Execute(onSubmit); } finally { current = before; } }
}

/// <summary>Moves its content by moving itself and the panel's clip offset the other way, as NGUI's scroll view does.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
    public delegate void OnDragNotification();

    public static List<UIScrollView> list = new List<UIScrollView>();
    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public bool smoothDragStart = true;
    public float momentumAmount = 35;
    public Vector2 customMovement = new Vector2(1, 0);
    public UIScrollBar horizontalScrollBar, verticalScrollBar;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public OnDragNotification onDragStarted, onDragFinished, onMomentumMove, onStoppedMoving;
    public UICenterOnChild centerOnChild;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected Bounds mBounds;
    protected bool mCalculatedBounds;
    protected bool mPressed;
    protected Vector3 mMomentum;

    public UIPanel panel => mPanel != null ? mPanel : (mPanel = GetComponent<UIPanel>());
    public bool isDragging => mPressed;
    public virtual Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mTrans = transform;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
            }
            return mBounds;
        }
    }
    public bool canMoveHorizontally => movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0);
    public bool canMoveVertically => movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0);
    public virtual bool shouldMoveHorizontally { get { var v = panel.GetViewSize(); return bounds.size.x > v.x; } }
    public virtual bool shouldMoveVertically { get { var v = panel.GetViewSize(); return bounds.size.y > v.y; } }
    public Vector3 currentMomentum { get => mMomentum; set => mMomentum = value; }

    protected virtual void Awake() { mTrans = transform; mPanel = GetComponent<UIPanel>(); }
    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public virtual void MoveRelative(Vector3 relative)
    {
        if (mTrans == null) mTrans = transform;
        mTrans.localPosition += relative;
        if (panel != null) { var co = panel.clipOffset; co.x -= relative.x; co.y -= relative.y; panel.clipOffset = co; }
        UpdateScrollbars(false);
    }
    public void MoveAbsolute(Vector3 absolute) => MoveRelative(mTrans.InverseTransformPoint(absolute) - mTrans.InverseTransformPoint(Vector3.zero));
    public void InvalidateBounds() { mCalculatedBounds = false; }
    /// <summary>Puts the content back at its start: its top-left against the panel's top-left.</summary>
    public void ResetPosition()
    {
        mCalculatedBounds = false;
        SetDragAmount(0, 0, false);
        SetDragAmount(0, 0, true);
    }
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null) return;
        var b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        var clip = panel.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
        if (left > right) left = right = (left + right) * 0.5f;
        if (bottom > top) bottom = top = (bottom + top) * 0.5f;
        float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
        if (!canMoveHorizontally) ox = clip.x;
        if (!canMoveVertically) oy = clip.y;
        MoveRelative(new Vector3(clip.x - ox, clip.y - oy, 0));
        if (updateScrollbars) UpdateScrollbars(false);
    }
    /// <summary>
    /// Apart from clearing the cached bounds, this stub leaves both scroll bars alone. NGUI sets
    /// their values and bar sizes from the content bounds and the panel.
    /// </summary>
    public virtual void UpdateScrollbars(bool recalculateBounds) { if (recalculateBounds) mCalculatedBounds = false; }
    public void UpdateScrollbars() => UpdateScrollbars(true);
    public void UpdatePosition() { }
    /// <summary>
    /// Always false here, and nothing moves. NGUI springs the content back inside the panel when it
    /// has strayed and returns true when it moved.
    /// </summary>
    public bool RestrictWithinBounds(bool instant) => false;
    public void DisableSpring() { var sp = GetComponent<SpringPanel>(); if (sp != null) sp.enabled = false; }
    /// <summary>
    /// On release, this stub raises onDragFinished and onStoppedMoving together. NGUI raises
    /// onStoppedMoving only once momentum and the spring have settled.
    /// </summary>
    public void Press(bool pressed) { mPressed = pressed; if (pressed) onDragStarted?.Invoke(); else { onDragFinished?.Invoke(); onStoppedMoving?.Invoke(); } }
    /// <summary>
    /// Drag and Scroll are empty in this stub, so only MoveRelative, SetDragAmount and springs move
    /// the content. In NGUI they move it by the touch delta or the wheel.
    /// </summary>
    public void Drag() { }
    public void Scroll(float delta) { }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
    public UIScrollView draggablePanel { get => scrollView; set => scrollView = value; }
    void Start() { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); }
    void OnPress(bool pressed) { if (scrollView != null && enabled) scrollView.Press(pressed); }
}

public class UIDragDropRoot : MonoBehaviour
{
    public static Transform root;
    void OnEnable() { root = transform; }
    void OnDisable() { if (root == transform) root = null; }
}

public class UIDragDropContainer : MonoBehaviour { public Transform reparentTarget; }

/// <summary>NGUI's drag-and-drop item: press and drag start it (StartDragging), release ends it on the surface under the touch.</summary>
public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }
    public Restriction restriction = Restriction.None;
    public bool cloneOnDrag;
    public float pressAndHoldDelay = 1;
    public bool interactable = true;

    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected Collider2D mCollider2D;
    protected UIButton mButton;
    protected UIRoot mRoot;
    protected UIGrid mGrid;
    protected UITable mTable;
    protected int mTouchID = int.MinValue;
    protected float mDragStartTime;
    protected UIDragScrollView mDragScrollView;
    protected bool mPressed;
    protected bool mDragging;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
        mCollider2D = GetComponent<Collider2D>();
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }
    protected virtual void OnPress(bool isPressed)
    {
        if (!interactable) return;
        mPressed = isPressed;
        if (isPressed) mDragStartTime = Time.realtimeSinceStartup + pressAndHoldDelay;
    }
    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled || mTouchID != int.MinValue) return;
        if (restriction == Restriction.PressAndHold && mDragStartTime > Time.realtimeSinceStartup) return;
        StartDragging();
    }
    protected virtual void StartDragging()
    {
        if (mDragging) return;
        if (cloneOnDrag)
        {
            var clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
            clone.transform.localPosition = transform.localPosition;
            var item = clone.GetComponent<UIDragDropItem>();
            item.cloneOnDrag = false;
            item.Start();
            item.mDragging = true;
            item.OnDragDropStart();
            if (UICamera.currentTouch != null) UICamera.currentTouch.dragged = clone;
        }
        else { mDragging = true; OnDragDropStart(); }
    }
    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging || !enabled) return;
        OnDragDropMove(delta * (mRoot != null ? mRoot.pixelSizeAdjustment : 1));
    }
    protected virtual void OnDragEnd()
    {
        if (!interactable || !enabled) return;
        if (mDragging) { mDragging = false; OnDragDropRelease(UICamera.hoveredObject); }
    }
    protected virtual void OnDragDropStart()
    {
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        mTouchID = UICamera.currentTouchID;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;
    }
    protected virtual void OnDragDropMove(Vector2 delta) { mTrans.localPosition += (Vector3)delta; }
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        mTouchID = int.MinValue;
        if (mButton != null) mButton.isEnabled = true;
        else if (mCollider != null) mCollider.enabled = true;
        var container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        mTrans.parent = container != null ? (container.reparentTarget != null ? container.reparentTarget : container.transform) : mParent;
        mParent = mTrans.parent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (mDragScrollView != null) StartCoroutine(EnableDragScrollView());
        if (mGrid != null) mGrid.repositionNow = true;
        if (mTable != null) mTable.repositionNow = true;
        OnDragDropEnd();
    }
    protected virtual void OnDragDropEnd() { if (cloneOnDrag == false && mTrans == null) return; }
    protected IEnumerator EnableDragScrollView()
    {
        yield return new WaitForEndOfFrame();
        if (mDragScrollView != null) mDragScrollView.enabled = true;
    }
}

public class UIDraggableCamera : MonoBehaviour
{
    public Transform rootForBounds;
    public Vector2 scale = Vector2.one;
    public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
    public float momentumAmount = 35;
    public void Press(bool isPressed) { }
    public void Drag(Vector2 delta) { transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0); }
}

public class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;
    void OnPress(bool isPressed) { if (enabled && draggableCamera != null) draggableCamera.Press(isPressed); }
    void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
}

public class UIDragObject : MonoBehaviour
{
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public Transform target;
    public UIPanel panelRegion;
    public Vector3 scrollMomentum = Vector3.zero;
    public bool restrictWithinPanel;
    public UIRect contentRect;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public float momentumAmount = 35;
    public Vector3 scale = Vector3.one;
    void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        var t = target != null ? target : transform;
        t.localPosition += Vector3.Scale(delta, scale);
    }
}

/// <summary>Centres a scroll view on a child by moving it with a SpringPanel.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
    public float springStrength = 8;
    public float nextPageThreshold;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;
    public GameObject centeredObject { get; private set; }
    public void Recenter()
    {
        var sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv == null || sv.panel == null || transform.childCount == 0) return;
        var corners = sv.panel.worldCorners;
        var centre = (corners[2] + corners[0]) * 0.5f;
        Transform best = null; float d = float.MaxValue;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeInHierarchy) continue;
            float dd = Vector3.Distance(t.position, centre);
            if (dd < d) { d = dd; best = t; }
        }
        if (best != null) CenterOn(best);
    }
    public void CenterOn(Transform target)
    {
        var sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv == null || sv.panel == null || target == null) return;
        var panelT = sv.panel.cachedTransform;
        var corners = sv.panel.worldCorners;
        var centre = (corners[2] + corners[0]) * 0.5f;
        var offset = panelT.InverseTransformPoint(target.position) - panelT.InverseTransformPoint(centre);
        if (!sv.canMoveHorizontally) offset.x = 0;
        if (!sv.canMoveVertically) offset.y = 0;
        offset.z = 0;
        centeredObject = target.gameObject;
        SpringPanel.Begin(sv.panel.cachedGameObject, panelT.localPosition - offset, springStrength).onFinished = onFinished;
        onCenter?.Invoke(centeredObject);
    }
}

/// <summary>Moves a panel towards a target position over the frames, shifting its clip offset to match.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();
    public static SpringPanel current;
    public Vector3 target = Vector3.zero;
    public float strength = 10;
    public OnFinished onFinished;
    void Update()
    {
        var panel = GetComponent<UIPanel>();
        var before = transform.localPosition;
        // Time.deltaTime here means a zero time scale stops the spring. NGUI's SpringPanel steps
        // on real, unscaled time.
        var after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
        if ((after - target).sqrMagnitude < 0.01f) { after = target; enabled = false; }
        transform.localPosition = after;
        if (panel != null) { var co = panel.clipOffset; co.x -= after.x - before.x; co.y -= after.y - before.y; panel.clipOffset = co; }
        if (!enabled) { current = this; onFinished?.Invoke(); current = null; }
    }
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        var sp = NGUITools.AddMissingComponent<SpringPanel>(go);
        sp.target = pos; sp.strength = strength; sp.onFinished = null; sp.enabled = true;
        return sp;
    }
}

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();
    public static SpringPosition current;
    public Vector3 target = Vector3.zero;
    public float strength = 10;
    public bool worldSpace;
    public bool ignoreTimeScale;
    public OnFinished onFinished;
    void Update()
    {
        var pos = worldSpace ? transform.position : transform.localPosition;
        // ignoreTimeScale is never read in this stub, so Time.deltaTime is always used. NGUI
        // switches to real, unscaled time when it is set.
        pos = NGUIMath.SpringLerp(pos, target, strength, Time.deltaTime);
        bool done = (pos - target).sqrMagnitude < 0.01f;
        if (done) pos = target;
        if (worldSpace) transform.position = pos; else transform.localPosition = pos;
        if (done) { enabled = false; current = this; onFinished?.Invoke(); current = null; }
    }
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        var sp = NGUITools.AddMissingComponent<SpringPosition>(go);
        sp.target = pos; sp.strength = strength; sp.onFinished = null; sp.enabled = true;
        return sp;
    }
}

/// <summary>Reveals its label's text a character at a time, charsPerSecond of game time, then runs onFinished.</summary>
public class TypewriterEffect : MonoBehaviour
{
    public static TypewriterEffect current;
    public int charsPerSecond = 20;
    public float fadeInTime;
    /// <summary>
    /// fadeInTime, delayOnPeriod, delayOnNewLine and keepFullDimensions are never read in this
    /// stub, so characters come at an even rate with no fade. NGUI pauses after full stops and line
    /// breaks and fades each character in.
    /// </summary>
    public float delayOnPeriod, delayOnNewLine;
    public bool keepFullDimensions;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset;
    float mNextChar;
    bool mReset = true, mActive;

    public bool isActive => mActive;
    public void ResetToBeginning() { Finish(); mReset = true; mActive = true; mNextChar = 0; mCurrentOffset = 0; }
    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (mLabel != null) mLabel.text = mFullText;
        current = this;
        EventDelegate.Execute(onFinished);
        current = null;
    }
    void OnEnable() { mReset = true; mActive = true; }
    void Update()
    {
        if (!mActive) return;
        if (mReset)
        {
            mCurrentOffset = 0; mReset = false;
            mLabel = GetComponent<UILabel>();
            mFullText = mLabel != null ? mLabel.text : "";
            mNextChar = Time.time;
        }
        while (mCurrentOffset < mFullText.Length && mNextChar <= Time.time)
        {
            mCurrentOffset++;
            mNextChar += 1f / Math.Max(1, charsPerSecond);
        }
        if (mLabel != null) mLabel.text = mFullText.Substring(0, mCurrentOffset);
        if (mCurrentOffset >= mFullText.Length) Finish();
    }
}
