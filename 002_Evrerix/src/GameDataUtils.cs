/// <summary>
/// Table rows by their record class: T's table is its name without "Data", first letter lower
/// (TaskData is the task table, CityData the city table).
/// </summary>
public static class GameDataUtils
{
    public static T GetChineseConfig<T>(int id) where T : DataBase
    {
        return DATA.GetItemInFileById(TableOf(typeof(T).Name), id) as T;
    }

    public static string TableOf(string recordName)
    {
        string name = recordName.EndsWith("Data") ? recordName.Substring(0, recordName.Length - 4) : recordName;
        return char.ToLowerInvariant(name[0]) + name.Substring(1);
    }
}
