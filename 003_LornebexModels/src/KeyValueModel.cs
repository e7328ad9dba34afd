/*
 * Pairs a key and a value that share the same type T.
 */
namespace Lornebex.Models
{
    public class KeyValueModel<T>
    {
        public T Key { get; set; }
        public T Value { get; set; }
    }
}
