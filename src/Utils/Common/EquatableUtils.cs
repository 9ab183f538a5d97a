using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Value equality and hashing helpers. Null is a value here, and a collection other than a
    /// string compares and hashes element by element.
    /// </summary>
    public static class EquatableUtils
    {
        /// <summary>
        /// True when both are null, both are collections with equal elements in order, or
        /// value.Equals(other).
        /// </summary>
        public static bool EqualTo(this object value, object other)
        {
            if (value is IEnumerable list && !(value is string))
                return IsListEqual(list.Cast<object>(), (other as IEnumerable)?.Cast<object>());
            return Equals(value, other);
        }

        /// <summary>
        /// True when both are null, or both hold equal elements in the same order.
        /// </summary>
        public static bool IsListEqual<T>(this IEnumerable<T> list, IEnumerable<T> other)
        {
            if (list == null || other == null)
                return list == null && other == null;
            return list.SequenceEqual(other);
        }

        /// <summary>
        /// Folds the hash of value into hash; null hashes as 0 and a collection as GetListHashCode.
        /// </summary>
        public static int GetObjectHashCode(this object value, int hash = 0)
        {
            int valueHash = value == null ? 0
                : value is IEnumerable list && !(value is string) ? GetListHashCode(list)
                : value.GetHashCode();
            return unchecked(hash * 397) ^ valueHash;
        }

        /// <summary>
        /// Folds the hash of each element in order; null hashes as 0.
        /// </summary>
        public static int GetListHashCode(this IEnumerable list)
        {
            int hash = 0;
            if (list != null)
            {
                foreach (object item in list)
                    hash = GetObjectHashCode(item, hash);
            }
            return hash;
        }
    }
}
