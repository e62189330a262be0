// Stand-in for java.util.TimeZone over System.TimeZoneInfo.
namespace java.util
{
    public class TimeZone
    {
        private readonly global::System.TimeZoneInfo _zone;

        private TimeZone(global::System.TimeZoneInfo zone) { _zone = zone; }

        /// <summary>The zone of the machine, as the JVM takes it at start.</summary>
        public static TimeZone getDefault() { return new TimeZone(global::System.TimeZoneInfo.Local); }

        /// <summary>The zone of the given ID, e.g. "UTC".</summary>
        public static TimeZone getTimeZone(string id) { return new TimeZone(global::System.TimeZoneInfo.FindSystemTimeZoneById(id)); }

        public virtual bool inDaylightTime(Date date) { return _zone.IsDaylightSavingTime(date.ToDateTimeOffset()); }

        internal global::System.TimeZoneInfo Zone => _zone;
    }
}
