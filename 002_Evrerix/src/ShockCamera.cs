using UnityEngine;

/// <summary>
/// Shakes the camera on "shock_screen": for param.last seconds it is moved back and forth by up to
/// param.x and param.y around where it stood.
/// </summary>
public class ShockCamera : MonoBehaviour
{
    public const string ShockEvent = "shock_screen";
    private ShockCameraParam shock;
    private float endTime;
    private Vector3 offset;

    void Awake()
    {
        Messenger.AddListener<ShockCameraParam>(ShockEvent, Shock);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<ShockCameraParam>(ShockEvent, Shock);
    }

    public void Shock(ShockCameraParam param)
    {
        shock = param;
        endTime = Time.time + param.last;
    }

    void LateUpdate()
    {
        transform.position -= offset;
        offset = Vector3.zero;
        if (shock == null)
            return;
        if (Time.time >= endTime)
        {
            shock = null;
            return;
        }
        float sign = Time.frameCount % 2 == 0 ? 1 : -1;
        offset = new Vector3(shock.x * sign, shock.y * sign, shock.z * sign);
        transform.position += offset;
    }
}
