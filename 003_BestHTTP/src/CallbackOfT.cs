/// <summary>
/// Generic void delegate with one typed argument, so handlers need no casts.
/// </summary>
public delegate void Callback<T>(T arg1);
