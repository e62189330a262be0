// Stand-in for java.text.ParseException.
namespace java.text
{
    public class ParseException : java.lang.Exception
    {
        private readonly int _errorOffset;
        public ParseException(string message, int errorOffset) : base(message) { _errorOffset = errorOffset; }
        public int getErrorOffset() { return _errorOffset; }
    }
}
