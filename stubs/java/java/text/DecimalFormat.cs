// Stand-in for java.text.DecimalFormat: its default pattern.
namespace java.text
{
    public class DecimalFormat
    {
        private readonly string _pattern;

        /// <summary>The default pattern of the default locale, as Java gives it.</summary>
        public DecimalFormat() { _pattern = "#,##0.###"; }
        public DecimalFormat(string pattern) { _pattern = pattern; }

        public virtual string toPattern() { return _pattern; }
    }
}
