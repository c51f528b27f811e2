/*
 * Paints a darkening overlay texture sized to a 1280×720 reference times ratio and cuts a blank
 * rectangle for each guide target, with a flashing frame sprite placed over each one.
 * Focus(List<Rect>) first hides and stops every frame, then focus repaints the whole texture, cuts
 * the holes, reuses or clones frame sprites, applies the texture and activates the object. Frame
 * sprites come from a child named "Sprite", which is hidden and kept as the template in slot 0.
 * While IsUpdate is true, Update repaints from the public Rects array every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the position, size and pixel buffer of one painted rectangle; Revert fills the buffer with
/// one color so the area can be painted back.
/// </summary>
public class OldRect
{
    public int x;
    public int y;
    public int width;
    public int height;
    public Color[] colors;

    public OldRect()
    {
    }

    public void Revert(Color color)
    {
        for (var i = 0; i < colors.Length; i++)
        {
            colors[i] = color;
        }
    }
}

public class GameRectMask : MonoBehaviour
{
    protected Texture2D texture;
    protected int width;
    protected int height;
    protected OldRect old;
    protected int targetX;
    protected int targetY;
    protected bool go = false;

    /// <summary>
    /// After Awake this is (0,0,255,0): blue with zero alpha. Awake also replaces black_color with
    /// alpha 120.
    /// </summary>
    protected Color32 blank_color = new Color32();
    protected Color32 black_color = Color.black;

    /// <summary>
    /// Scales reference coordinates to texture pixels; with ratio 1 the texture is 1280×720.
    /// </summary>
    public float ratio = 1f;
    protected float scale = 1f;

    public float ScreenWidth = 1280f;
    public float ScreenHeight = 720f;

    public bool IsUpdate = false;
    public Rect[] Rects;
    public List<UISprite> Sprites;

    void Awake()
    {
        width = (int)(ScreenWidth * ratio);
        height = (int)(ScreenHeight * ratio);
        blank_color.b = 255;
        black_color = new Color32(0, 0, 0, 120);



        // The size is fixed here; changing ratio or the reference size later does not resize the
        // texture.
        texture = new Texture2D(width, height, TextureFormat.ARGB32, false);

        Sprites = new List<UISprite>();

        //取第一个sprite，隐藏掉
        Sprites.Add(transform.FindChild("Sprite").GetComponent<UISprite>());

        Sprites[0].gameObject.SetActive(false);


        gameObject.GetComponent<UITexture>().mainTexture = texture;

        
    }

    public void Focus(int x, int y, int w, int h)
    {
        focus(convert(x), convert(y), convert(w), convert(h));
    }

    /// <summary>
    /// 目标功能的点击位置
    /// </summary>
    /// <param name="rects"></param>
    public void Focus(List<Rect> rects)
    {
        //先隐藏掉所有指针
        for (int i = 0; i < Sprites.Count; i++)
        {
            UISprite sprite = Sprites[i];
            // Every frame sprite needs a FlashingControl component, because this call is made
            // without a null check.
            sprite.GetComponent<FlashingControl>().StopFlashing();
            sprite.gameObject.SetActive(false);

        }

        focus(rects);
    }

    private void focus(List<Rect> rects)
    {
        //规格化一个 uiwith uiheight 数组的黑色区域
        texture.SetPixels(0, 0, width, height, getfillRect(width, height, black_color));

        if (rects == null)
        {
            return;
        }

        //把没圈出的地方给填充了
        old = new OldRect();

        for (int i = 0; i < rects.Count; i++)
        {
            // Rects are centers in top-left-origin reference units, and the texture origin is
            // bottom-left. With ratio 1, a rect at x=640, y=360, w=100, h=50 gives old.x 590,
            // old.y floor(720-360-25)=335, width 100, height 50.
            old.x = (floor(rects[i].x - rects[i].width * 0.5f));
            old.y = (floor(ScreenHeight - rects[i].y - rects[i].height * 0.5f));
            old.width = ceil(rects[i].width);
            old.height = ceil(rects[i].height);
            old.colors = getfillRect(old.width, old.height, blank_color);
            texture.SetPixels(old.x, old.y, old.width, old.height, old.colors);

            UISprite sprite = null;

            // More rects than frames clones the template as a new child; extra frames from earlier
            // calls stay hidden.
            if(i >= Sprites.Count)
            {
                //添加sprite进行闪烁
                GameObject newgo = NGUITools.AddChild(gameObject, Sprites[0].gameObject);
                sprite = newgo.GetComponent<UISprite>();
                Sprites.Add(sprite);     
            }
            else
            {
                sprite = Sprites[i];
            }

            sprite.gameObject.SetActive(true);

            //调整大小，宽高要比矩形大点
            sprite.SetDimensions((int)rects[i].width + 8, (int)rects[i].height + 8);

            // Moves from top-left origin to center origin: x=640, y=360 maps to (0,0).
            sprite.transform.localPosition = new Vector3(rects[i].x - ScreenWidth * 0.5f, ScreenHeight * 0.5f - rects[i].y);

            sprite.GetComponent<FlashingControl>().StartFlashing();
        }

        texture.Apply();

        //开启滤镜开关
        gameObject.SetActive(true);


    }


    private void focus(int x, int y, int w, int h)
    {
    }

    void Update()
    {
        if (IsUpdate)
        {
            focus(Rects.ToList());
        }
    }

    protected Color[] getfillRect(int w, int h, Color color)
    {
        int count = w * h;
        Color[] arr = new Color[count];
        for (int i = 0; i < count; i++)
        {
            arr[i] = color;
        }

        return arr;
    }


    /// <summary>
    /// Paints the previous rectangle back to black and then paints the new one blank; the same
    /// origin as last time is a no-op.
    /// </summary>
    private void fillRect(int x, int y, int width, int height)
    {
        if (old != null)
        {
            if (old.x == x && old.y == y)
            {
                return;
            }
            old.Revert(black_color);
            texture.SetPixels(old.x, old.y, old.width, old.height, old.colors);
        }

        if (old == null)
        {
            old = new OldRect();
        }
        old.x = x;
        old.y = y;
        old.width = width;
        old.height = height;
        old.colors = getfillRect(width, height, blank_color);
        texture.SetPixels(old.x, old.y, old.width, old.height, old.colors);

        texture.Apply();
    }

    /// <summary>
    /// convert truncates after scaling, while floor and ceil round the origin down and the size up.
    /// </summary>
    protected int convert(float val)
    {
        return (int)(val * ratio);
    }

    protected int floor(float val)
    {
        return (int)Math.Floor(val * ratio);
    }
    protected int ceil(float val)
    {
        return (int)Math.Ceiling(val * ratio);
    }
}
