// Stand-in for java.util.BitSet: a growable set of bits.
using System.Collections.Generic;

namespace java.util
{
    public class BitSet
    {
        private readonly HashSet<int> _bits = new HashSet<int>();

        public virtual void set(int bitIndex)
        {
            if (bitIndex < 0) throw new java.lang.IndexOutOfBoundsException("bitIndex < 0: " + bitIndex);
            _bits.Add(bitIndex);
        }

        public virtual bool get(int bitIndex)
        {
            if (bitIndex < 0) throw new java.lang.IndexOutOfBoundsException("bitIndex < 0: " + bitIndex);
            return _bits.Contains(bitIndex);
        }
    }
}
