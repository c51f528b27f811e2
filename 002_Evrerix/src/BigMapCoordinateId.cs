/// <summary>
/// The rows of the bigmap_coordinate table where the camera starts for each country.
/// </summary>
public static class BigMapCoordinateId
{
    public const int WEI = 1;
    public const int SHU = 2;
    public const int WU = 3;
    public const int QUN = 4;
}
