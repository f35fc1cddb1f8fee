namespace VALNEVIK.Huxley.Utilities.General
{
    /// <summary>
    /// Combines the hash codes of the values included, in order.
    /// </summary>
    public class HashGenerator
    {
        private int _hash = 17;

        public HashGenerator Include<T>(T value)
        {
            unchecked
            {
                _hash = (_hash * 31) + (value == null ? 0 : value.GetHashCode());
            }

            return this;
        }

        public override int GetHashCode()
        {
            return _hash;
        }
    }
}
