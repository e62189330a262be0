// Stand-in for java.text.DateFormat: format and parse of java.util.Date.
namespace java.text
{
    public abstract class DateFormat
    {
        public abstract string format(java.util.Date date);

        /// <summary>Java's parse(String): reads from the start, ignores text after the pattern, and
        /// throws ParseException when nothing could be read.</summary>
        public abstract java.util.Date parse(string source);
    }
}
