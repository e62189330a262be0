// Stand-in for the framework's catjsyhttp.CATCookie: one cookie of an HTTP request (domain and path null when the request gives none).
namespace com.quavanex.catjsystem.catjsyhttp
{
    public class CATCookie
    {
        private readonly string _name, _value, _domain, _path;

        public CATCookie(string name, string value, string domain, string path)
        {
            _name = name; _value = value; _domain = domain; _path = path;
        }

        public virtual string getName() { return _name; }
        public virtual string getValue() { return _value; }
        public virtual string getDomain() { return _domain; }
        public virtual string getPath() { return _path; }
    }
}
