/*
 * Darkens a texture and cuts a transparent circle into it to highlight a spot. Erasure scales its
 * inputs by ratio and punches one circle at once; Update instead animates a shrinking circle,
 * redrawing it each frame from scale down to min_radius in steps of speed, then deactivates the
 * object. texture, width, height, ratio and the colours are inherited from RectFocus.
 */
using UnityEngine;

//图形可视,可扩展为重复用
public class CircleFocus : RectFocus {

	public Camera UICamera;
	private int min_radius;

	public void Focus(GameObject obj) {
		Vector3 p=UICamera.WorldToScreenPoint(obj.transform.position);
		Focus((int)p.x,(int)p.y,50,800);
	}
	/// <summary>
	/// Arms the animation: go lets Update run, scale holds the current radius and min_radius is
	/// where it stops.
	/// </summary>
	private void focus(int x,int y,int min,int max) {
		gameObject.SetActive(true);
		targetX = x;
		targetY=y;
		min_radius = min;
		go = true;
		scale = max;
	}
	/// <summary>
	/// 背景上挖一个圆,可作为引导消除部分黑色阴影显示要引导的部分
	/// </summary>

	public void Erasure(int x, int y,int radius) {
		erasure((int)(x*ratio),(int)(y*ratio),(int)(radius*ratio));
	}
	private void erasure(int x, int y,int radius) {
		Color[] cs=getFillCircle(x,y,radius);
		texture.SetPixels(0,0,width,height,cs);
		texture.Apply();
	}
	void Update() {
		if (go) {
			if (scale > min_radius) {
				fillCircle((int)scale);
				scale -= speed;
			} else {
				go = false;
				gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// 以下为生成颜色数组方法
	/// </summary>
	private Color[] getFillCircle(int x, int y, int r) {
		// Builds a full-texture colour array, black except for pixels within r of (x,y), which get
		// blank_color; indices are row-major, e.g. width 4 and pixel w=1, h=2 gives index 9.
		Vector2 center = new Vector2(x, y),p;
		p=new Vector2();
		Color[] cs = getfillRect(width,height,(Color)black_color);
		int i = 0;
		for (int w = 0; w < width; w++) {
			for (int h = 0; h < height; h++) {
				i = h * width + w;
				p.x = w;
				p.y = h;
				if (Vector2.Distance(center, p) <= r) {
					cs[i] = (Color)blank_color;
				}
			}
		}
		return cs;
	}

	/// <summary>
	/// Skips the redraw when the radius equals the one drawn last; old caches that radius and its
	/// colour array.
	/// </summary>
	private void fillCircle(int r) {
		if (old != null) {
			if (old.x == r) {
				return;
			}
			old.Revert(black_color);
			texture.SetPixels(0, 0, width, height, old.colors);
		}
		if (old == null) {
			old=new OldRect();
		}
		old.x = r;
		old.colors = getFillCircle(targetX, targetY, r);
		texture.SetPixels(0, 0, width, height, old.colors);
		texture.Apply();
	}
}
