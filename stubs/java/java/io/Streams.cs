// Stand-in for java.io's byte streams: InputStream, OutputStream and PrintStream, bridged to System.IO.Stream.
using System.Text;

namespace java.io
{
    public abstract class InputStream
    {
        /// <summary>One byte, 0-255, or -1 at the end.</summary>
        public abstract int read();

        public virtual int read(sbyte[] b) { return read(b, 0, b.Length); }

        public virtual int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = read();
            if (c == -1) return -1;
            b[off] = (sbyte)c;
            int i = 1;
            for (; i < len; i++)
            {
                c = read();
                if (c == -1) break;
                b[off + i] = (sbyte)c;
            }
            return i;
        }

        public virtual int available() { return 0; }
        public virtual void close() { }

        /// <summary>Skips up to n bytes by reading them; returns how many were skipped.</summary>
        public virtual long skip(long n)
        {
            long k = 0;
            while (k < n && read() != -1) k++;
            return k;
        }

        /// <summary>This stream as a System.IO.Stream, for .NET readers.</summary>
        public virtual global::System.IO.Stream ToStream() { return new InputStreamAdapter(this); }

        private sealed class InputStreamAdapter : global::System.IO.Stream
        {
            private readonly InputStream _in;
            public InputStreamAdapter(InputStream input) { _in = input; }
            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new global::System.NotSupportedException();
            public override long Position { get => throw new global::System.NotSupportedException(); set => throw new global::System.NotSupportedException(); }
            public override void Flush() { }
            public override int Read(byte[] buffer, int offset, int count)
            {
                int n = _in.read((sbyte[])(global::System.Array)buffer, offset, count);
                return n < 0 ? 0 : n;
            }
            public override long Seek(long offset, global::System.IO.SeekOrigin origin) { throw new global::System.NotSupportedException(); }
            public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }
        }
    }

    public abstract class OutputStream
    {
        public abstract void write(int b);

        public virtual void write(sbyte[] b) { write(b, 0, b.Length); }

        public virtual void write(sbyte[] b, int off, int len)
        {
            for (int i = 0; i < len; i++) write(b[off + i]);
        }

        public virtual void flush() { }
        public virtual void close() { }
    }

    /// <summary>A java.io stream over a .NET stream, as sockets and files hand them out.</summary>
    public class StreamInputStream : InputStream
    {
        private readonly global::System.IO.Stream _stream;
        public StreamInputStream(global::System.IO.Stream stream) { _stream = stream; }
        public override int read() { return _stream.ReadByte(); }
        public override int read(sbyte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int n = _stream.Read((byte[])(global::System.Array)b, off, len);
            return n == 0 ? -1 : n;
        }
        /// <summary>What is left of a seekable stream (a file), as FileInputStream.available gives; else 0.</summary>
        public override int available()
        {
            if (!_stream.CanSeek) return 0;
            return (int)global::System.Math.Min(int.MaxValue, global::System.Math.Max(0, _stream.Length - _stream.Position));
        }
        public override void close() { _stream.Dispose(); }
        public override global::System.IO.Stream ToStream() { return _stream; }
    }

    public class StreamOutputStream : OutputStream
    {
        private readonly global::System.IO.Stream _stream;
        public StreamOutputStream(global::System.IO.Stream stream) { _stream = stream; }
        public override void write(int b) { _stream.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { _stream.Write((byte[])(global::System.Array)b, off, len); }
        public override void flush() { _stream.Flush(); }
        public override void close() { _stream.Dispose(); }
    }

    /// <summary>Prints text as UTF-8 and flushes at each line, as System.out does.</summary>
    public class PrintStream : StreamOutputStream
    {
        public PrintStream(global::System.IO.Stream stream) : base(stream) { }

        /// <summary>
        /// Always UTF-8, and stream errors throw; Java's PrintStream uses the default charset and
        /// sets an error flag instead.
        /// </summary>
        public virtual void print(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? "null");
            write((sbyte[])(global::System.Array)b, 0, b.Length);
        }
        public virtual void print(object o) { print(o == null ? "null" : o is bool v ? (v ? "true" : "false") : o.ToString()); }
        /// <summary>
        /// Writes "\n" everywhere, where Java writes the system line separator.
        /// </summary>
        public virtual void println() { print("\n"); flush(); }
        public virtual void println(string s) { print(s); println(); }
        public virtual void println(object o) { print(o); println(); }
    }
}
