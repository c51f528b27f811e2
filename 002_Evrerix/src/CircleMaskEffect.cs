/*
 * Drives two circular holes in a mask material, each a GuidScaleEffect on the texture properties
 * _Mask and _Mask2 of this renderer's material. Show places hole 1 or 2 and plays its scale-in;
 * Hide plays the scale-out and, once both are hidden, deactivates the object after the longer
 * duration plus 0.05 s. Update must tick both effects every frame for the animations to advance.
 */
using UnityEngine;

public class CircleMaskEffect : MonoBehaviour {

    private GuidScaleEffect mask;
    private GuidScaleEffect mask2;
    public float duration = 0.2f;

    public Camera UICamera;

    void Awake() {
        mask = new GuidScaleEffect(GetComponent<Renderer>().material, "_Mask");
        mask2 = new GuidScaleEffect(GetComponent<Renderer>().material, "_Mask2");
    }

    void Update() {
        mask.Update();
        mask2.Update();
    }


    /// <summary>
    /// Converts a scene object to screen pixels, then shifts x by half the gap between a 16:9 width
    /// for the current height and the real width; e.g. at 1440x720 the 16:9 width is 1280, so x
    /// moves by -80.
    /// </summary>
    public void Show(int index, GameObject target, Vector2 size) {

        if (null == UICamera) {
            GameObject g = GameObject.Find("UI Root/Camera");
            UICamera = g.GetComponent<Camera>();
        }

        Vector3 p = UICamera.WorldToScreenPoint(target.transform.position);
        float RealResolution = (float)(1280 * Screen.height / 720);
        float f = (RealResolution - Screen.width) * 0.5f;
        p.x += f;
        Show(index, p, size);
    }
    public void Show(int index, Vector2 pos, Vector2 size) {
        gameObject.SetActive(true);
        // Sizes become texture scales; the hole animates from 0.83 times that scale to the full
        // scale. An index other than 1 or 2 only activates the object.
        size = getSize(size);
        switch (index) {
            case 1:
                mask.Show(pos, size * 0.83f, size);
                break;
            case 2:
                mask2.Show(pos, size * 0.83f, size);
                break;
        }
    }

    public void SetPostion(int index, Vector2 pos) {
        switch (index) {
            case 1:
                mask.SetPosition(pos);
                break;
            case 2:
                mask2.SetPosition(pos);
                break;
        }

    }
    public void Hide() {
        Hide(1);
        Hide(2);

    }
    /// <summary>
    /// Returns early when both holes are already hidden, so repeated Hide calls schedule no further
    /// closing.
    /// </summary>
    public void Hide(int index) {
        if (!mask.IsShow && !mask2.IsShow) {
            return;
        }
        switch (index) {
            case 1:
                mask.Hide();
                break;
            case 2:
                mask2.Hide();
                break;
        }
        if (!mask.IsShow && !mask2.IsShow) {
            // The delay lets the scale-out animation finish before the object is deactivated.
            Invoke("closemask", (mask.duration > mask2.duration ? mask.duration : mask2.duration)+0.05f);
        }

    }
    private void closemask() {
        // Rechecks so a Show during the delay keeps the object active.
        if (!mask.IsShow && !mask2.IsShow) { gameObject.SetActive(false);}
    }

    private Vector2 getSize(Vector2 size) {
        return new Vector2(getScale(size.x), getScale(size.y));
    }
    /// <summary>
    /// Maps a size to texture scale 500 / size, e.g. 100 → 5 and 250 → 2; sizes below 1, zero
    /// included, give 500.
    /// </summary>
    private float getScale(float size) {
        if (size < 1) {
            return 500;
        }
        return 500 / size;
    }
}
