/// <summary>
/// Void delegate taking two object arguments, each cast by the handler.
/// </summary>
public delegate void Callback2(object arg1, object arg2);
