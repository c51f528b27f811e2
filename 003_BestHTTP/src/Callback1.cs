/// <summary>
/// Void delegate taking three untyped object arguments, which handlers must cast.
/// </summary>
public delegate void Callback1(object arg1, object arg2, object arg3);
