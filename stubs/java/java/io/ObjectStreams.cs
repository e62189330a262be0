// Stand-in for java.io.ObjectOutputStream / ObjectInputStream. It writes a java.io.Serializable
// object graph without cycles: the class name and every instance field, recursively; arrays,
// strings, primitives and null; a Throwable as its class and message. Its own byte layout, read
// back by ObjectInputStream; not the JVM's stream format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace java.io
{
    public class ObjectOutputStream : OutputStream
    {
        private readonly OutputStream _out;
        private readonly BinaryWriter _writer;

        public ObjectOutputStream(OutputStream output)
        {
            _out = output;
            _writer = new BinaryWriter(new ForwardStream(output));
        }

        public override void write(int b) { _writer.Write((byte)b); }

        public virtual void writeObject(object o)
        {
            Write(o);
            _writer.Flush();
        }

        public override void flush() { _writer.Flush(); _out.flush(); }
        public override void close() { flush(); _out.close(); }

        private void Write(object o)
        {
            switch (o)
            {
                case null: _writer.Write((byte)0); return;
                case string s: _writer.Write((byte)1); _writer.Write(s); return;
                case bool b: _writer.Write((byte)2); _writer.Write(b); return;
                case int i: _writer.Write((byte)3); _writer.Write(i); return;
                case long l: _writer.Write((byte)4); _writer.Write(l); return;
                case double d: _writer.Write((byte)5); _writer.Write(d); return;
                case Array a:
                    _writer.Write((byte)6);
                    _writer.Write(a.GetType().GetElementType().AssemblyQualifiedName);
                    _writer.Write(a.Length);
                    foreach (object e in a) Write(e);
                    return;
                // Keeps only class and message, while Java also keeps cause and stack trace.
                case java.lang.Throwable t:
                    _writer.Write((byte)7);
                    _writer.Write(t.GetType().AssemblyQualifiedName);
                    Write(t.getMessage());
                    return;
                // Each reference writes the object again, so shared objects come back as copies
                // and a cycle never ends; Java writes back-references.
                case Serializable:
                    _writer.Write((byte)8);
                    _writer.Write(o.GetType().AssemblyQualifiedName);
                    foreach (FieldInfo f in ObjectInputStream.Fields(o.GetType())) Write(f.GetValue(o));
                    return;
                // Boxed char, byte, short and float end here, while Java serializes such wrappers.
                default:
                    throw new NotSerializableException(o.GetType().FullName);
            }
        }

        private sealed class ForwardStream : Stream
        {
            private readonly OutputStream _out;
            public ForwardStream(OutputStream output) { _out = output; }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { _out.write((sbyte[])(Array)buffer, offset, count); }
        }
    }

    public class ObjectInputStream : InputStream
    {
        private readonly InputStream _in;
        private readonly BinaryReader _reader;

        public ObjectInputStream(InputStream input)
        {
            _in = input;
            _reader = new BinaryReader(input.ToStream());
        }

        public override int read() { return _in.read(); }
        public override void close() { _in.close(); }

        /// <summary>The next object; EOFException when the stream ends before it.</summary>
        public virtual object readObject()
        {
            try
            {
                return Read();
            }
            catch (EndOfStreamException)
            {
                throw new EOFException();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message);
            }
        }

        private object Read()
        {
            byte tag = _reader.ReadByte();
            switch (tag)
            {
                case 0: return null;
                case 1: return _reader.ReadString();
                case 2: return _reader.ReadBoolean();
                case 3: return _reader.ReadInt32();
                case 4: return _reader.ReadInt64();
                case 5: return _reader.ReadDouble();
                case 6:
                {
                    Type element = TypeOf(_reader.ReadString());
                    Array a = Array.CreateInstance(element, _reader.ReadInt32());
                    for (int i = 0; i < a.Length; i++) a.SetValue(Read(), i);
                    return a;
                }
                case 7:
                {
                    Type type = TypeOf(_reader.ReadString());
                    return Activator.CreateInstance(type, Read());
                }
                case 8:
                {
                    Type type = TypeOf(_reader.ReadString());
                    if (!typeof(Serializable).IsAssignableFrom(type)) throw new InvalidObjectException(type.FullName);
                    // Runs the class's own parameterless constructor, which must exist; Java runs
                    // none of a serializable class's constructors.
                    object o = Activator.CreateInstance(type, true);
                    foreach (FieldInfo f in Fields(type)) f.SetValue(o, Read());
                    return o;
                }
                default:
                    throw new StreamCorruptedException("invalid type code: " + tag);
            }
        }

        private static Type TypeOf(string name)
        {
            Type type = Type.GetType(name);
            if (type == null) throw new java.lang.ClassNotFoundException(name);
            return type;
        }

        /// <summary>The instance fields of a class and its bases, in a fixed order.</summary>
        internal static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) fields.Add(f);
            fields.Sort((a, b) => string.CompareOrdinal(a.DeclaringType.FullName + "." + a.Name, b.DeclaringType.FullName + "." + b.Name));
            return fields;
        }
    }
}
