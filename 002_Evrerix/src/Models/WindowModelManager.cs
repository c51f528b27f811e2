using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the 3D models that windows show inside a texture: each model sits under the widget that
/// shows it, is sized to the texture and drawn at the given depth.
/// </summary>
public class WindowModelManager
{
    private static WindowModelManager instance;
    private readonly List<ReplaceWindowModel> models = new List<ReplaceWindowModel>();

    public static WindowModelManager GetInstance()
    {
        return instance ?? (instance = new WindowModelManager());
    }

    public T AddModel<T>(GameObject parent, int width, int height, int depth) where T : ReplaceWindowModel
    {
        GameObject holder = new GameObject(typeof(T).Name);
        holder.transform.parent = parent.transform;
        holder.transform.localPosition = Vector3.zero;
        holder.transform.localScale = Vector3.one;
        T model = holder.AddComponent<T>();
        model.depth = depth;
        model.SetTextureSize(width, height);
        model.Initialize();
        models.Add(model);
        return model;
    }

    public T AddModel<T>(Component parent, int width, int height, int depth) where T : ReplaceWindowModel
    {
        return AddModel<T>(parent.gameObject, width, height, depth);
    }

    public void RemoveModel(ReplaceWindowModel model)
    {
        if (model == null || !models.Remove(model))
            return;
        model.Dispose();
        Object.Destroy(model.gameObject);
    }

    public int Count { get { return models.Count; } }
}
