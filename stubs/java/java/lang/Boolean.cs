// Stand-in for java.lang.Boolean: true only for the text "true" in any letter case.
namespace java.lang
{
    public sealed class Boolean
    {
        private readonly bool _value;

        public Boolean(bool value) { _value = value; }

        /// <summary>Java's Boolean(String): null or any text but "true" (ignoring case) gives false.</summary>
        public Boolean(string s) { _value = s != null && string.Equals(s, "true", global::System.StringComparison.OrdinalIgnoreCase); }

        public bool booleanValue() { return _value; }

        public override bool Equals(object o) { return o is Boolean b && b._value == _value; }
        public override int GetHashCode() { return _value ? 1231 : 1237; }
        public override string ToString() { return _value ? "true" : "false"; }
    }
}
