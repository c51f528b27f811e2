/*
 * Animates one texture property of a material: its scale moves linearly from fromScale to toScale
 * over duration seconds, and its offset is recomputed each step so the chosen position stays
 * centred. Show starts a scale-in at a position and Hide a scale-out to 500. The owner must call
 * Update every frame.
 */
using UnityEngine;

public class GuidScaleEffect
{
	private float ratio;

	private Material material;

	private string propertyName;

	private Vector2 fromScale = Vector2.one;

	private Vector2 toScale = Vector2.one;

	private Vector2 curScale = Vector2.one;

	private Vector2 scale = Vector2.one;

	private Vector2 postion = Vector2.zero;

	/// <summary>
	/// Reference resolution; ratio maps screen pixels into this 720-high space.
	/// </summary>
	private Vector2 size = new Vector2(1280f, 720f);

	public bool IsShow
	{
		get;
		private set;
	}

	public float duration = 0.2f;

	private float startTime = -100f;

	public GuidScaleEffect(Material material, string propertyName)
	{
		this.material = material;
		this.propertyName = propertyName;
		scale = material.GetTextureScale(propertyName);
		toScale = scale;
		fromScale = toScale * 0.83f;
	}

	public void Show(Vector2 pos)
	{
		ratio = size.y / Screen.height;
		Show(pos, fromScale, toScale);
	}

	public void Update()
	{
		// Writes only while the animation is unfinished; progress is clamped at 1 so it ends on
		// toScale.
		if (curScale != toScale)
		{
			float num = (Time.time - startTime) / duration;
			num = ((!(num < 0f)) ? num : (0f - num));
			num = ((!(num > 1f)) ? num : 1f);
			curScale = fromScale + (toScale - fromScale) * num;
			material.SetTextureScale(propertyName, curScale);
			updatePos();
		}
	}

	private void updatePos()
	{
		material.SetTextureOffset(propertyName, new Vector2(getOffset(postion.x, size.x, curScale.x), getOffset(postion.y, size.y, curScale.y)));
	}

	/// <summary>
	/// Offset that centres the texture on pos, e.g. pos 640, size 1280, scale 2, ratio 1 gives
	/// -640·2/1280 + 0.5 = -0.5; a zero size or scale gives 0.
	/// </summary>
	private float getOffset(float pos, float size, float scale)
	{
		if (size == 0f || scale == 0f)
		{
			return 0f;
		}
		return (0f - pos) * scale * ratio / size + 0.5f;
	}

	public void Show(Vector2 pos, Vector2 from, Vector2 to)
	{
		ratio = size.y / Screen.height;
		IsShow = true;
		toScale = to;
		fromScale = from;
		postion = pos;
		scale = to;
		Reset();
	}

	public void SetPosition(Vector2 pos)
	{
		postion = pos;
		if (IsShow)
		{
			updatePos();
		}
	}

	public void Reset()
	{
		startTime = Time.time;
		curScale = fromScale;
	}

	/// <summary>
	/// IsShow turns false at once while the scale still animates from the shown scale up to 500.
	/// </summary>
	public void Hide()
	{
		if (IsShow)
		{
			IsShow = false;
			fromScale = scale;
			toScale = new Vector2(500f, 500f);
			Reset();
		}
	}
}
