
/// <summary>
/// The parts a random player name is made of: a family name, then a given name.
/// </summary>
public static class LoginNameConstant
{
    public static readonly string[] FamilyNames = { "赵", "钱", "孙", "李", "周", "吴", "郑", "王", "冯", "陈", "褚", "卫", "蒋", "沈", "韩", "杨" };

    public static readonly string[] NameStrings = { "云", "飞", "羽", "亮", "超", "忠", "瑜", "肃", "蒙", "逊", "昭", "泰", "操", "备", "权", "布" };
}
