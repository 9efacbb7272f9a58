/*
 * List<T> with helpers for emptiness and for the end items.
 */
using System.Collections.Generic;

namespace REX.ATimberFraming.Model
{
    // ---------------------------------------------------------------
    public class Collection<T> : List<T>
    {
        public Collection()
            : base()
        {
        }

        public Collection(int capacity)
            : base(capacity)
        {
        }

        public Collection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        // Methods
        public bool IsEmpty { get { return 0 == Count; } }

        /// <summary>
        /// FirstItem and LastItem return default(T), which is null for reference types, on an empty
        /// list instead of throwing as indexing would.
        /// </summary>
        public T FirstItem { get { return IsEmpty ? default(T) : base[0]; } }

        public T LastItem { get { return IsEmpty ? default(T) : base[Count - 1]; } }
    }
}
