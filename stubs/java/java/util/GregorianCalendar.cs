// Stand-in for java.util.GregorianCalendar: Java's calendar fields (MONTH from 0, DAY_OF_WEEK from
// 1 = Sunday, DAY_OF_YEAR from 1) of an instant in a time zone.
namespace java.util
{
    public class GregorianCalendar : Calendar
    {
        private readonly TimeZone _zone;
        private long _millis;

        public GregorianCalendar(TimeZone zone)
        {
            _zone = zone;
            _millis = java.lang.System.currentTimeMillis();
        }

        private global::System.DateTime Local()
        {
            return global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(_millis), _zone.Zone).DateTime;
        }

        public override int get(int field)
        {
            global::System.DateTime t = Local();
            switch (field)
            {
                case YEAR: return t.Year;
                case MONTH: return t.Month - 1;
                case DATE: return t.Day;
                case DAY_OF_YEAR: return t.DayOfYear;
                case DAY_OF_WEEK: return (int)t.DayOfWeek + 1;
                case HOUR_OF_DAY: return t.Hour;
                case MINUTE: return t.Minute;
                case SECOND: return t.Second;
                default: throw new java.lang.IllegalArgumentException("field " + field);
            }
        }

        /// <summary>Sets the local date and time (month from 0), keeping the milliseconds; values out
        /// of range roll over, as Java's lenient calendar does.</summary>
        public override void set(int year, int month, int date, int hourOfDay, int minute, int second)
        {
            global::System.DateTime t = new global::System.DateTime(year, 1, 1, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                .AddMonths(month).AddDays(date - 1).AddHours(hourOfDay).AddMinutes(minute).AddSeconds(second)
                .AddMilliseconds(_millis % 1000);
            _millis = new global::System.DateTimeOffset(t, _zone.Zone.GetUtcOffset(t)).ToUnixTimeMilliseconds();
        }

        public override void setTime(Date date) { _millis = date.getTime(); }

        public override Date getTime() { return new Date(_millis); }
    }
}
