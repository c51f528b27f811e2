/*
 * Empty data type with a parameterless constructor.
 */
namespace Civil.Data.Conq {

    public class ConsumVO {
        public ConsumVO() {

        }
    }
}
