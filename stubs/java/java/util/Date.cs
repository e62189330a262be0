// Stand-in for java.util.Date: milliseconds since 1970-01-01T00:00:00Z.
namespace java.util
{
    public class Date : java.lang.Comparable, java.io.Serializable
    {
        private long _time;

        public Date() : this(global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
        public Date(long time) { _time = time; }

        public virtual long getTime() { return _time; }
        public virtual void setTime(long time) { _time = time; }
        public virtual bool before(Date when) { return _time < when.getTime(); }
        public virtual bool after(Date when) { return _time > when.getTime(); }

        public virtual int compareTo(object o) { long t = ((Date)o).getTime(); return _time < t ? -1 : _time == t ? 0 : 1; }
        public override bool Equals(object o) { return o is Date d && d.getTime() == _time; }
        public override int GetHashCode() { return (int)_time ^ (int)(_time >> 32); }

        /// <summary>Java's form: "EEE MMM dd HH:mm:ss zzz yyyy" in the default time zone.</summary>
        public override string ToString()
        {
            global::System.DateTimeOffset local = global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(_time), global::System.TimeZoneInfo.Local);
            string zone = java.text.SimpleDateFormat.ZoneName(local);
            return local.ToString("ddd MMM dd HH:mm:ss", global::System.Globalization.CultureInfo.InvariantCulture) + " " + zone + " " + local.Year;
        }

        internal global::System.DateTimeOffset ToDateTimeOffset() { return global::System.DateTimeOffset.FromUnixTimeMilliseconds(_time); }

        /// <summary>The local date and time of this instant in the default time zone.</summary>
        internal global::System.DateTimeOffset ToLocal()
        {
            return global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(_time), global::System.TimeZoneInfo.Local);
        }
    }
}
