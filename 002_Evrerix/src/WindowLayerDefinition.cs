
/// <summary>
/// The layers of the UI, as the depth their panels start at: a higher layer draws over a lower one.
/// </summary>
public static class WindowLayerDefinition
{
    public const int Floor4 = 4000;
    public const int Layer10000 = 10000;
    public const int Layer11000 = 11000;
    public const int Layer12000 = 12000;
    public const int Layer13000 = 13000;
    public const int Layer14000 = 14000;
    public const int CITY_PASS = 14050;
    public const int Layer14100 = 14100;
    public const int Layer15000 = 15000;
    public const int Layer16000 = 16000;
    public const int Layer17000 = 17000;
    public const int Layer20000 = 20000;
    public const int Layer30000 = 30000;
    public const int Layer35000 = 35000;
    public const int ModalWindow35000 = 35000;
    public const int Popup = 40000;
    public const int Alert = 50000;
    public const int Layer100000 = 100000;
    public const int Layer120000 = 120000;
}
