using UnityEngine;

/// <summary>
/// Draws an effect in the UI's order: its renderers' materials get the render queue of the panel
/// above it plus <see cref="order"/>; SetParticleSize scales the effect.
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
    public int order = 1;

    void Update()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null)
            return;
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
            renderer.material.renderQueue = panel.renderQueue + order;
    }

    public void SetParticleSize(float size)
    {
        transform.localScale = Vector3.one * size;
    }
}
