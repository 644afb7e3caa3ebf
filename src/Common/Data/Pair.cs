/*
 * Holds an immutable key and value; ToString shows only the value, so lists that display items by
 * ToString show the value.
 */
namespace Landevik.Common.Data
{
    public class Pair<K,V>
    {
        private K id;
        private V val;

        public K ID
        {
            get { return id; }
        }

        public V Value
        {
            get { return val; }
        }

        public Pair(K _id, V _val)
        {
            id = _id;
            val = _val;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
