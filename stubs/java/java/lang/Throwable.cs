// Stand-in for java.lang.Throwable and its family: Java exceptions on System.Exception.
namespace java.lang
{
    public class Throwable : global::System.Exception, java.io.Serializable
    {
        private readonly string _message;

        public Throwable() : base(null) { }
        public Throwable(string message) : base(message) { _message = message; }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { _message = message; }
        public Throwable(global::System.Exception cause) : base(cause?.ToString(), cause) { _message = cause?.ToString(); }

        /// <summary>Java's getMessage: null when none was given (.NET's Message never is).</summary>
        public virtual string getMessage() { return _message; }
        public virtual string getLocalizedMessage() { return getMessage(); }
        public virtual global::System.Exception getCause() { return InnerException; }
        public override string Message => _message ?? "";

        /// <summary>Java's clone(), which the J# files override as MemberwiseClone: a shallow copy.</summary>
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }

        /// <summary>
        /// Prints only the class name and message, unlike Java, which also prints the stack trace
        /// and the causes.
        /// </summary>
        public virtual void printStackTrace() { java.lang.System.err.println(JavaString(this)); }

        /// <summary>Java's toString: the class name, and ": message" when there is one.</summary>
        public override string ToString() { return JavaString(this); }

        public static string JavaString(global::System.Exception e)
        {
            string message = e is Throwable t ? t.getLocalizedMessage() : e.Message;
            return message == null ? e.GetType().FullName : e.GetType().FullName + ": " + message;
        }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        public Exception(global::System.Exception cause) : base(cause) { }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
        public RuntimeException(global::System.Exception cause) : base(cause) { }
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    public class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string message) : base(message) { }
    }

    public class NegativeArraySizeException : RuntimeException
    {
        public NegativeArraySizeException() { }
        public NegativeArraySizeException(string message) : base(message) { }
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
    }

    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException() { }
        public CloneNotSupportedException(string message) : base(message) { }
    }

    public class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class InstantiationException : Exception
    {
        public InstantiationException() { }
        public InstantiationException(string message) : base(message) { }
    }

    public class IllegalAccessException : Exception
    {
        public IllegalAccessException() { }
        public IllegalAccessException(string message) : base(message) { }
    }
}

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    public class EOFException : IOException
    {
        public EOFException() { }
        public EOFException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException() { }
        public UnsupportedEncodingException(string message) : base(message) { }
    }

    public class ObjectStreamException : IOException
    {
        public ObjectStreamException() { }
        public ObjectStreamException(string message) : base(message) { }
    }

    public class InvalidObjectException : ObjectStreamException
    {
        public InvalidObjectException(string message) : base(message) { }
    }

    public class NotSerializableException : ObjectStreamException
    {
        public NotSerializableException(string message) : base(message) { }
    }

    public class StreamCorruptedException : ObjectStreamException
    {
        public StreamCorruptedException(string message) : base(message) { }
    }
}

namespace java.net
{
    public class SocketException : java.io.IOException
    {
        public SocketException() { }
        public SocketException(string message) : base(message) { }
    }

    public class ConnectException : SocketException
    {
        public ConnectException(string message) : base(message) { }
    }

    public class UnknownHostException : java.io.IOException
    {
        public UnknownHostException() { }
        public UnknownHostException(string message) : base(message) { }
    }

    public class ProtocolException : java.io.IOException
    {
        public ProtocolException() { }
        public ProtocolException(string message) : base(message) { }
    }

    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }
}

namespace java.util
{
    public class EmptyStackException : java.lang.RuntimeException
    {
        public EmptyStackException() { }
    }
}

namespace java.lang.reflect
{
    /// <summary>Wraps what a method called through Method.invoke threw.</summary>
    public class InvocationTargetException : java.lang.Exception
    {
        private readonly global::System.Exception _target;
        public InvocationTargetException(global::System.Exception target) : base((string)null, target) { _target = target; }
        public virtual global::System.Exception getTargetException() { return _target; }
    }
}
