/*
 * Overlays a black texture with alpha 100, sized to the real screen times ratio, so a 1280-wide
 * screen at 0.1 gives 128 pixels. While go is true, Update cuts a blank rectangle that touches the
 * top and right edges and shrinks it by speed each frame. fillRect paints the previous rectangle
 * back to black before drawing the next. The animation stops once scale drops to 0 or below.
 */
using UnityEngine;

public class RectFocus : MonoBehaviour
{
    protected Texture2D texture;
    protected int width;
    protected int height;
    protected OldRect old;
    protected int targetX;
    protected int targetY;
    protected bool go = false;

    protected Color32 blank_color = new Color32();
    protected Color32 black_color = new Color32();

    public float ratio = 0.1f;
    public float speed = 0.08f;
    protected float scale = 1f;

    /// <summary>
    /// Screen size is read once here, so later resolution changes do not resize the texture.
    /// </summary>
    void Awake()
    {
        width = (int)(Screen.width * ratio);
        height = (int)(Screen.height * ratio);
        blank_color.b = 255;
        black_color = new Color32(0, 0, 0, 100);



        texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
        Init();
        gameObject.GetComponent<UITexture>().mainTexture = texture;
    }

    protected void Init()
    {
        texture.SetPixels(0, 0, width, height, getfillRect(width, height, black_color));
        // Uploads the dark fill without updating mipmaps and shows the overlay.
        texture.Apply(false);
        gameObject.SetActive(true);
    }

    public void Focus(int x, int y, int w, int h)
    {
        focus(convert(x), convert(y), convert(w), convert(h));
    }

    private void focus(int x, int y, int w, int h)
    {
    }

    void Update()
    {
        if (go)
        {
            // With width 128 and speed 0.08, the second step has scale 0.92, real_deWidth 117 and
            // x 11, so the blank area narrows toward the top-right corner.
            if (scale > 0f)
            {
                float deWidth = scale * width;
                float deHeight = scale * height;
                int real_deWidth = (int)deWidth;
                int real_deHeight = (int)deHeight;

                int x = width - real_deWidth;
                int y = height - real_deHeight;

                fillRect(x, y, real_deWidth, real_deHeight);
                scale -= speed;
            }
            else
            {
                go = false;
            }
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
    /// Reuses one OldRect. A rectangle with the same origin as last time is skipped, since
    /// restoring it would erase the current hole.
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


    protected int convert(float val)
    {
        return (int)(val * ratio);
    }
}
