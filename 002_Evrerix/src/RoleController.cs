/*
 * Tints every renderer under the unit. Flashes are red steps timed in Update, and while ghost is
 * set, each flash returns to the translucent ghost colour instead of white.
 */
using UnityEngine;

/// <summary>
/// Changes the look of one unit model: a flash when hit, a see-through ghost while hidden.
/// </summary>
public class RoleController : MonoBehaviour
{
    public const float FlashTime = 0.1f;
    public const float GhostAlpha = 0.4f;
    private int flashes;
    private float flashEnd;
    private bool ghost;

    public void SetMaterialFlashing(int times)
    {
        // Each flash is a red step and a normal step of FlashTime each. For example, times 1 gives
        // flashes 2: red now, the normal colour after 0.1s (flashes 1), and after 0.2s flashes
        // reaches 0, where the last line of Update sets the normal colour.
        flashes = times * 2;
        flashEnd = Time.time + FlashTime;
        SetColor(Color.red);
    }

    public void SetMatrialGhost(Puppet puppet)
    {
        ghost = true;
        SetColor(new Color(1, 1, 1, GhostAlpha));
    }

    public void CancelMaterialGhost()
    {
        ghost = false;
        SetColor(Color.white);
    }

    void Update()
    {
        if (flashes <= 0 || Time.time < flashEnd)
            return;
        flashes--;
        flashEnd = Time.time + FlashTime;
        SetColor(flashes % 2 == 1 ? (ghost ? new Color(1, 1, 1, GhostAlpha) : Color.white) : Color.red);
        if (flashes == 0)
            SetColor(ghost ? new Color(1, 1, 1, GhostAlpha) : Color.white);
    }

    private void SetColor(Color color)
    {
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
            renderer.material.color = color;
    }
}
