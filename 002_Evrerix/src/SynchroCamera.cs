using UnityEngine;

/// <summary>
/// Keeps this camera where the target camera is, so the front layer moves with the battle view.
/// </summary>
public class SynchroCamera : MonoBehaviour
{
    public Camera TargetCamera;

    void LateUpdate()
    {
        if (TargetCamera == null)
            return;
        transform.position = TargetCamera.transform.position;
        transform.rotation = TargetCamera.transform.rotation;
    }
}
