// Stand-in for java.util.Locale: a language and a country.
namespace java.util
{
    public sealed class Locale
    {
        private readonly string _language;
        private readonly string _country;

        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country)
        {
            _language = language.ToLowerInvariant();
            _country = country.ToUpperInvariant();
        }

        public static Locale getDefault()
        {
            global::System.Globalization.CultureInfo c = global::System.Globalization.CultureInfo.CurrentCulture;
            string[] parts = c.Name.Split('-');
            return new Locale(parts.Length > 0 && parts[0].Length > 0 ? parts[0] : "en", parts.Length > 1 ? parts[1] : "");
        }

        public string getLanguage() { return _language; }
        public string getCountry() { return _country; }
        public override string ToString() { return _country.Length == 0 ? _language : _language + "_" + _country; }
        public override bool Equals(object o) { return o is Locale l && l._language == _language && l._country == _country; }
        public override int GetHashCode() { return ToString().GetHashCode(); }
    }
}
