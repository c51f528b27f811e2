
/*
 * Wraps one strategos table row and exposes its id, name, model and audio id, each read from that
 * row on every access.
 */
namespace Civil.Data.Strategos
{
    /// <summary>
    /// A strategos's fixed data: its row of the strategos table.
    /// </summary>
    public class StrategosBaseData
    {
        /// <summary>
        /// The row must not be null, because every property dereferences it.
        /// </summary>
        public StrategosBaseData(StrategosData row)
        {
            Row = row;
        }

        public StrategosData Row { get; private set; }

        public int Id
        {
            get { return Row.id; }
        }

        public string Name
        {
            get { return Row.name; }
        }

        public int Model
        {
            get { return Row.model; }
        }

        public int AudioId
        {
            get { return Row.audio; }
        }
    }
}
