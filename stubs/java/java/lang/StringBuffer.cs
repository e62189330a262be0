// Stand-in for java.lang.StringBuffer over System.Text.StringBuilder.
namespace java.lang
{
    public sealed class StringBuffer
    {
        private readonly global::System.Text.StringBuilder _sb;

        public StringBuffer() { _sb = new global::System.Text.StringBuilder(); }
        public StringBuffer(string str) { _sb = new global::System.Text.StringBuilder(str); }

        /// <summary>Java appends "null" for a null string.</summary>
        public StringBuffer append(string str)
        {
            lock (_sb) { _sb.Append(str ?? "null"); }
            return this;
        }

        public override string ToString() { lock (_sb) { return _sb.ToString(); } }
    }
}
