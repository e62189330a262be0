// Stand-in for java.io.ByteArrayOutputStream: bytes kept in memory; ToString gives them as UTF-8 text.
namespace java.io
{
    public class ByteArrayOutputStream : OutputStream
    {
        private readonly global::System.IO.MemoryStream _buf = new global::System.IO.MemoryStream();

        public ByteArrayOutputStream() { }
        /// <summary>
        /// Ignores size; Java throws IllegalArgumentException for a negative one.
        /// </summary>
        public ByteArrayOutputStream(int size) { }

        public override void write(int b) { _buf.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { _buf.Write((byte[])(global::System.Array)b, off, len); }
        public virtual int size() { return (int)_buf.Length; }
        public virtual void reset() { _buf.SetLength(0); }
        public virtual sbyte[] toByteArray() { return (sbyte[])(global::System.Array)_buf.ToArray(); }
        public virtual string toString(string enc) { return Writer.Charset(enc).GetString(_buf.ToArray()); }
        public override string ToString() { return global::System.Text.Encoding.UTF8.GetString(_buf.ToArray()); }

    }
}
