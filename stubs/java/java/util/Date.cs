// Stand-in for java.util.Date: an instant in milliseconds since 1970-01-01 UTC.
namespace java.util
{
    public class Date
    {
        private readonly long _millis;

        public Date(long millis) { _millis = millis; }

        public virtual long getTime() { return _millis; }

        internal global::System.DateTimeOffset ToDateTimeOffset() { return global::System.DateTimeOffset.FromUnixTimeMilliseconds(_millis); }
    }
}
