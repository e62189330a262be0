// Stand-in for java.text.Collator: locale-sensitive string comparison for the current culture.
namespace java.text
{
    public class Collator
    {
        private readonly global::System.Globalization.CompareInfo _compare;

        protected Collator(global::System.Globalization.CompareInfo compare) { _compare = compare; }

        public static Collator getInstance() { return new Collator(global::System.Globalization.CultureInfo.CurrentCulture.CompareInfo); }

        public virtual int compare(string source, string target)
        {
            // A null string sorts first here; Java's collator throws NullPointerException.
            int r = _compare.Compare(source, target, global::System.Globalization.CompareOptions.None);
            return r < 0 ? -1 : r > 0 ? 1 : 0;
        }
    }
}
