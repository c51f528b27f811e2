    /// <summary>
    /// Plain data holder for a stone entry: name, model id, count, quality, level and rune type.
    /// </summary>
    public class StoneMatrixItemVo
    {
        public string name;
        public int modelid;
        public int number;
        public int quality;
        public int level;
        public int runeType;
    }
    /// <summary>
    /// Data for a stone click: type, model id and current count.
    /// </summary>
    public class StoneMatrixClickEvent
    {
        public int type;
        public int modelid;
        public int curNum;
    }
