// Stand-in for java.lang.StringBuffer over System.Text.StringBuilder.
namespace java.lang
{
    public sealed class StringBuffer
    {
        private readonly global::System.Text.StringBuilder _sb;

        public StringBuffer() { _sb = new global::System.Text.StringBuilder(); }
        public StringBuffer(int capacity) { _sb = new global::System.Text.StringBuilder(capacity); }
        public StringBuffer(string s) { _sb = new global::System.Text.StringBuilder(s); }

        public StringBuffer append(string s) { _sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { _sb.Append(o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString()); return this; }
        public StringBuffer append(char c) { _sb.Append(c); return this; }
        public StringBuffer append(int i) { _sb.Append(i); return this; }
        public StringBuffer append(long l) { _sb.Append(l); return this; }
        public StringBuffer append(bool b) { _sb.Append(b ? "true" : "false"); return this; }
        public int length() { return _sb.Length; }
        public char charAt(int i) { return _sb[i]; }
        public void setLength(int n) { _sb.Length = n; }
        public override string ToString() { return _sb.ToString(); }
    }
}
