// Stand-in for java.lang.Integer: a boxed int with value equality.
namespace java.lang
{
    public sealed class Integer
    {
        private readonly int _value;

        public Integer(int value) { _value = value; }

        public int intValue() { return _value; }

        public static string toString(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

        public override bool Equals(object o) { return o is Integer i && i._value == _value; }
        public override int GetHashCode() { return _value; }
        public override string ToString() { return toString(_value); }
    }
}
