// Stand-in for org.w3c.dom.DOMException.
namespace org.w3c.dom
{
    public class DOMException : java.lang.RuntimeException
    {
        public short code;
        public DOMException(short code, string message) : base(message) { this.code = code; }
    }
}
