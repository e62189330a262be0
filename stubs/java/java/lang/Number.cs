// Stand-in for java.lang.Number: the base of the boxed numbers.
namespace java.lang
{
    public abstract class Number : java.io.Serializable
    {
        public abstract int intValue();
        public abstract long longValue();
        public abstract float floatValue();
        public abstract double doubleValue();
        public virtual sbyte byteValue() { return (sbyte)intValue(); }
        public virtual short shortValue() { return (short)intValue(); }
    }
}
