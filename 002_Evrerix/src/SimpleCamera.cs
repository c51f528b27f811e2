using UnityEngine;

/// <summary>
/// The battle camera: dragging on the screen moves it, kept inside the scene's Left/Right and
/// Top/Buttom bounds (x and z).
/// </summary>
public class SimpleCamera : MonoBehaviour
{
    public float Top;
    public float Buttom;
    public float Left;
    public float Right;
    public Camera UICamera;
    public float DragSpeed = 0.02f;
    private Vector3 lastMouse;
    private bool dragging;

    void LateUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 mouse = Input.mousePosition;
            if (dragging)
                Move(-(mouse.x - lastMouse.x) * DragSpeed, -(mouse.y - lastMouse.y) * DragSpeed);
            lastMouse = mouse;
            dragging = true;
        }
        else
        {
            dragging = false;
        }
    }

    public void Move(float dx, float dz)
    {
        Vector3 p = transform.position + new Vector3(dx, 0, dz);
        p.x = Mathf.Clamp(p.x, Mathf.Min(Left, Right), Mathf.Max(Left, Right));
        p.z = Mathf.Clamp(p.z, Mathf.Min(Buttom, Top), Mathf.Max(Buttom, Top));
        transform.position = p;
    }
}
