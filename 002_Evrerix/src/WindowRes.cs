using System;

/// <summary>
/// A window: its id, the class of its script (named like the window, or like it without "Panel") and its view, Resources/UI/Window/Name.view,
/// on the layer it opens on.
/// </summary>
public class WindowRes
{
    public const string ViewPath = "UI/Window/";

    public WindowRes(int id, string name) : this(id, name, WindowLayerDefinition.Popup)
    {
    }

    public WindowRes(int id, string name, int layer)
    {
        Id = id;
        Name = name;
        Layer = layer;
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public int Layer { get; private set; }

    public string Path
    {
        get { return ViewPath + Name; }
    }

    /// <summary>The window's script class (named like the window, or like it without "Panel"), or null when the game has none.</summary>
    public Type WindowType
    {
        get
        {
            Type type = WindowClass(Name);
            if (type == null && Name.EndsWith("Panel"))
                type = WindowClass(Name.Substring(0, Name.Length - "Panel".Length));
            return type;
        }
    }

    private static Type WindowClass(string name)
    {
        Type type = typeof(WindowRes).Assembly.GetType(name);
        return type != null && type.IsSubclassOf(typeof(WindowBase)) ? type : null;
    }

    public override string ToString()
    {
        return Name + "(" + Id + ")";
    }
}
