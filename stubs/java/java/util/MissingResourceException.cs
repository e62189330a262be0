// Stand-in for java.util.MissingResourceException.
namespace java.util
{
    public class MissingResourceException : java.lang.RuntimeException
    {
        private readonly string _className;
        private readonly string _key;
        public MissingResourceException(string s, string className, string key) : base(s) { _className = className; _key = key; }
        public virtual string getClassName() { return _className; }
        public virtual string getKey() { return _key; }
    }
}
