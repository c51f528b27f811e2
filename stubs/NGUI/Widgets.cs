// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIRoot, UIAtlas, UISpriteAnimation, UITextList): state kept, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    float alphaValue = 1;
    public virtual float alpha { get => alphaValue; set => alphaValue = value; }
    /// <summary>The alpha as drawn: this widget's, times its parents'.</summary>
    public float finalAlpha { get { var p = transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent.gameObject) : null; return alpha * (p != null ? p.finalAlpha : 1); } }
    public GameObject cachedGameObject => gameObject;
    public Transform cachedTransform => transform;
    public virtual Vector3[] worldCorners => localCorners.Select(c => transform.TransformPoint(c)).ToArray();
    public virtual Vector3[] localCorners => new[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero };
    /// <summary>
    /// Does nothing here. In NGUI it flags the widget so that its geometry is rebuilt on the next
    /// panel update.
    /// </summary>
    public virtual void MarkAsChanged() { }
    public virtual void Invalidate(bool includeChildren) { }
    public void ParentHasChanged() { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public Color mColor = Color.white;
    public int mWidth = 100, mHeight = 100, mDepth;
    public Pivot mPivot = Pivot.Center;

    public Color color { get => mColor; set => mColor = value; }
    public override float alpha { get => mColor.a; set => mColor.a = value; }
    public virtual int width { get => mWidth; set => mWidth = Math.Max(value, minWidth); }
    public virtual int height { get => mHeight; set => mHeight = Math.Max(value, minHeight); }
    public virtual int minWidth => 2;
    public virtual int minHeight => 2;
    public int depth { get => mDepth; set => mDepth = value; }
    public Pivot pivot { get => mPivot; set => mPivot = value; }
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2(p % 3 * 0.5f, 1 - p / 3 * 0.5f);
        }
    }
    public Vector2 localSize => new Vector2(mWidth, mHeight);
    public bool isVisible => enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f;
    public UIPanel panel => NGUITools.FindInParents<UIPanel>(gameObject);
    public Material material { get; set; }
    public virtual Texture mainTexture { get; set; }
    public bool autoResizeBoxCollider { get; set; }
    public void SetDimensions(int w, int h) { width = w; height = h; }
    /// <summary>
    /// Leaves the size and position as they are. NGUI's version rounds the widget to whole pixels,
    /// and a sprite or texture also takes the size of its source image.
    /// </summary>
    public virtual void MakePixelPerfect() { }
    public override Vector3[] localCorners
    {
        get
        {
            var o = pivotOffset;
            float x0 = -o.x * mWidth, y0 = -o.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
    public void ResizeCollider() { var bc = GetComponent<BoxCollider>(); if (bc != null) bc.size = new Vector3(mWidth, mHeight, 0); }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum Flip { Nothing, Horizontally, Vertically, Both }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    float fill = 1;
    public Type type { get; set; }
    public Flip flip { get; set; }
    public FillDirection fillDirection { get; set; }
    public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    public bool invert { get; set; }
    public virtual Vector4 border => Vector4.zero;
}

public class UIAtlas : MonoBehaviour
{
    public List<string> spriteNames = new List<string>();
    public Material spriteMaterial { get; set; }
    public BetterList<string> GetListOfSprites() { var l = new BetterList<string>(); foreach (var s in spriteNames) l.Add(s); return l; }
    public BetterList<string> GetListOfSprites(string match) { var l = new BetterList<string>(); foreach (var s in spriteNames.Where(s => s.Contains(match))) l.Add(s); return l; }
}

public class UIFont : MonoBehaviour { }

public class UISprite : UIBasicSprite
{
    public string mSpriteName = "";
    public UIAtlas atlas { get; set; }
    public string spriteName { get => mSpriteName; set => mSpriteName = value ?? ""; }
    public bool isValid => !string.IsNullOrEmpty(mSpriteName);
    /// <summary>
    /// Always zero in this stub. NGUI's UISprite takes the border from the atlas sprite, and sliced
    /// sprites are drawn with it.
    /// </summary>
    public override Vector4 border => Vector4.zero;
}

public class UITexture : UIBasicSprite
{
    public Shader shader { get; set; }
    public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Crispness { Never, OnDesktop, Always }
    public string mText = "";
    public string text { get => mText; set => mText = value ?? ""; }
    public int fontSize { get; set; } = 16;
    public Font trueTypeFont { get; set; }
    public UIFont bitmapFont { get; set; }
    public Effect effectStyle { get; set; }
    public Color effectColor { get; set; } = Color.black;
    public Vector2 effectDistance { get; set; } = Vector2.one;
    public Overflow overflowMethod { get; set; }
    public NGUIText.Alignment alignment { get; set; }
    public bool supportEncoding { get; set; } = true;
    public int maxLineCount { get; set; }
    public int spacingX { get; set; }
    public int spacingY { get; set; }
    public bool multiLine { get; set; } = true;
    public Color gradientTop { get; set; } = Color.white;
    public Color gradientBottom { get; set; } = Color.white;
    public bool applyGradient { get; set; }
    /// <summary>The text without NGUI's [colour] and [url=…] codes.</summary>
    public string processedText => NGUIText.StripSymbols(mText);
    /// <summary>
    /// This is only an estimate: half the font size per stripped character, on one line. For
    /// example, "[b]Hello[/b]" at size 16 strips to 5 characters and gives 40 by 16. NGUI measures
    /// the laid-out glyphs, wrapping included.
    /// </summary>
    public Vector2 printedSize => new Vector2(processedText.Length * fontSize * 0.5f, fontSize);
    /// <summary>
    /// This and the next three methods do nothing here. In NGUI they lay out the text, fit it to
    /// the overflow method and size the widget to the text.
    /// </summary>
    public void UpdateNGUIText() { }
    public void ProcessText() { }
    public override void MakePixelPerfect() { }
    public void AssumeNaturalSize() { }
    /// <summary>With no glyph layout, the first [url=…] link of the text answers for any position.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int i = mText.IndexOf("[url=", StringComparison.Ordinal);
        if (i < 0) return null;
        int e = mText.IndexOf(']', i);
        return e < 0 ? null : mText.Substring(i + 5, e - i - 5);
    }
    public string GetUrlAtCharacterIndex(int index) => GetUrlAtPosition(Vector3.zero);
    /// <summary>
    /// Always 0 here, since no glyph positions exist. NGUI finds the character under the given
    /// point.
    /// </summary>
    public int GetCharacterIndexAtPosition(Vector3 worldPos, bool precise) => 0;
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                int e = text.IndexOf(']', i);
                if (e > i && e - i <= 40 && IsSymbol(text.Substring(i + 1, e - i - 1))) { i = e; continue; }
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }
    static bool IsSymbol(string s) =>
        s == "-" || s == "b" || s == "/b" || s == "i" || s == "/i" || s == "u" || s == "/u" || s == "s" || s == "/s" || s == "c" || s == "/c" ||
        s == "sub" || s == "/sub" || s == "sup" || s == "/sup" || s == "/url" || s.StartsWith("url=") ||
        ((s.Length == 6 || s.Length == 8) && s.All(Uri.IsHexDigit));
    public static Color ParseColor(string hex, int offset = 0)
    {
        int v(int i) => Convert.ToInt32(hex.Substring(offset + i, 2), 16);
        return new Color(v(0) / 255f, v(2) / 255f, v(4) / 255f, hex.Length - offset >= 8 ? v(6) / 255f : 1);
    }
    public static string EncodeColor(Color c)
    {
        Color32 c32 = c;
        return c32.r.ToString("X2") + c32.g.ToString("X2") + c32.b.ToString("X2");
    }
}

public class UIPanel : UIRect
{
    public static List<UIPanel> list = new List<UIPanel>();
    public static int nextUnusedDepth => list.Count == 0 ? 0 : list.Max(p => p.depth) + 1;
    public int mDepth;
    public Vector2 mClipOffset;
    public Vector4 mClipRange = new Vector4(0, 0, 300, 200);
    public UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    public delegate void OnClippingMoved(UIPanel panel);
    public OnClippingMoved onClipMove;

    public int depth { get => mDepth; set => mDepth = value; }
    public int sortingOrder { get; set; }
    public UIDrawCall.Clipping clipping { get => mClipping; set => mClipping = value; }
    public Vector2 clipOffset { get => mClipOffset; set { mClipOffset = value; onClipMove?.Invoke(this); } }
    public Vector4 baseClipRegion { get => mClipRange; set => mClipRange = value; }
    public Vector4 clipRange { get => mClipRange; set => mClipRange = value; }
    public Vector2 clipSoftness { get; set; } = new Vector2(4, 4);
    public Vector4 finalClipRegion => new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
    public bool hasClipping => mClipping != UIDrawCall.Clipping.None;
    public bool widgetsAreStatic { get; set; }
    public int renderQueue { get; set; }
    public override Vector3[] localCorners
    {
        get
        {
            var r = finalClipRegion;
            float x0 = r.x - r.z / 2, y0 = r.y - r.w / 2, x1 = r.x + r.z / 2, y1 = r.y + r.w / 2;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
    public float width => mClipping == UIDrawCall.Clipping.None ? Screen.width : mClipRange.z;
    public float height => mClipping == UIDrawCall.Clipping.None ? Screen.height : mClipRange.w;
    /// <summary>
    /// Always the size of the clip range, even with clipping off. When the panel doesn't clip, NGUI
    /// gives the screen size scaled by the root instead.
    /// </summary>
    public Vector2 GetViewSize() => new Vector2(mClipRange.z, mClipRange.w);
    /// <summary>
    /// No draw calls exist, so these three do nothing. In NGUI they rebuild the panel's geometry
    /// and draw calls.
    /// </summary>
    public void Refresh() { }
    public void RebuildAllDrawCalls() { }
    public void SetDirty() { }
    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }
    public static List<UIRoot> list = new List<UIRoot>();
    public Scaling scalingStyle = Scaling.Constrained;
    public int manualHeight = 720, manualWidth = 1280, minimumHeight = 320, maximumHeight = 1536;
    public bool fitWidth, fitHeight = true;
    /// <summary>
    /// Always manualHeight here. NGUI's UIRoot derives it from the scaling style and the screen;
    /// for example, a Flexible root uses the screen height kept between minimumHeight and
    /// maximumHeight.
    /// </summary>
    public int activeHeight => manualHeight;
    public float pixelSizeAdjustment => (float)manualHeight / Screen.height;
    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

/// <summary>Steps through the atlas sprites named with the prefix, framesPerSecond frames a second of game time.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    protected int mFPS = 30;
    protected string mPrefix = "";
    protected bool mLoop = true;
    protected bool mSnap = true;
    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int frames => mSpriteNames.Count;
    public int framesPerSecond { get => mFPS; set => mFPS = value; }
    public string namePrefix { get => mPrefix; set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
    public bool loop { get => mLoop; set => mLoop = value; }
    public bool isPlaying => mActive;

    protected virtual void Start() { RebuildSpriteList(); }
    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta = rate > 0 ? mDelta - rate : 0;
            if (++mIndex >= mSpriteNames.Count) { mIndex = 0; mActive = mLoop; }
            if (mActive) { mSprite.spriteName = mSpriteNames[mIndex]; if (mSnap) mSprite.MakePixelPerfect(); }
        }
    }
    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
            mSpriteNames.AddRange(mSprite.atlas.spriteNames.Where(n => string.IsNullOrEmpty(mPrefix) || n.StartsWith(mPrefix)).OrderBy(n => n));
    }
    public void Play() { mActive = true; }
    public void Pause() { mActive = false; }
    public void ResetToBeginning()
    {
        mActive = true; mIndex = 0;
        if (mSprite != null && mSpriteNames.Count > 0) { mSprite.spriteName = mSpriteNames[0]; if (mSnap) mSprite.MakePixelPerfect(); }
    }
}

/// <summary>A list of lines, the newest last, at most paragraphHistory kept.</summary>
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 100;
    readonly List<string> paragraphs = new List<string>();
    public int paragraphCount => paragraphs.Count;
    public void Add(string text)
    {
        paragraphs.Add(text);
        while (paragraphs.Count > paragraphHistory) paragraphs.RemoveAt(0);
        if (textLabel != null) textLabel.text = string.Join("\n", paragraphs);
    }
    public void Clear() { paragraphs.Clear(); if (textLabel != null) textLabel.text = ""; }
}
