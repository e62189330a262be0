// Stand-in for java.util.Calendar: Java's fields (MONTH from 0, DAY_OF_WEEK from 1 = Sunday) of an instant in
// the calendar's time zone (the default one unless given), with Java's lenient set, add and roll.
namespace java.util
{
    public abstract class Calendar
    {
        /// <summary>
        /// WEEK_OF_YEAR and DAY_OF_WEEK are declared, but get throws IllegalArgumentException for
        /// WEEK_OF_YEAR, and set, add and roll throw for DAY_OF_WEEK, unlike Java.
        /// </summary>
        public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, DATE = 5, DAY_OF_MONTH = 5, DAY_OF_YEAR = 6,
            DAY_OF_WEEK = 7, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11, MINUTE = 12, SECOND = 13, MILLISECOND = 14;

        protected long time;
        protected global::System.TimeZoneInfo zone = global::System.TimeZoneInfo.Local;

        protected Calendar() { time = global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

        public static Calendar getInstance() { return new GregorianCalendar(); }

        public Date getTime() { return new Date(time); }
        public void setTime(Date date) { time = date.getTime(); }
        public long getTimeInMillis() { return time; }
        public void setTimeInMillis(long millis) { time = millis; }

        private global::System.DateTime Local() { return global::System.TimeZoneInfo.ConvertTime(global::System.DateTimeOffset.FromUnixTimeMilliseconds(time), zone).DateTime; }

        private void SetLocal(global::System.DateTime local)
        {
            global::System.DateTime unspecified = global::System.DateTime.SpecifyKind(local, global::System.DateTimeKind.Unspecified);
            global::System.TimeSpan offset = zone.GetUtcOffset(unspecified);
            time = new global::System.DateTimeOffset(unspecified, offset).ToUnixTimeMilliseconds();
        }

        public int get(int field)
        {
            global::System.DateTime d = Local();
            switch (field)
            {
                case ERA: return 1;
                case YEAR: return d.Year;
                case MONTH: return d.Month - 1;
                case DAY_OF_MONTH: return d.Day;
                case DAY_OF_YEAR: return d.DayOfYear;
                case DAY_OF_WEEK: return (int)d.DayOfWeek + 1;
                case AM_PM: return d.Hour < 12 ? 0 : 1;
                case HOUR: return d.Hour % 12;
                case HOUR_OF_DAY: return d.Hour;
                case MINUTE: return d.Minute;
                case SECOND: return d.Second;
                case MILLISECOND: return d.Millisecond;
                default: throw new java.lang.IllegalArgumentException("field " + field);
            }
        }

        public void set(int field, int value)
        {
            global::System.DateTime d = Local();
            switch (field)
            {
                // Adding years or months keeps the day within the month (Feb 29 to a non-leap year
                // gives Feb 28); Java's lenient set rolls over to Mar 1.
                case YEAR: d = d.AddYears(value - d.Year); break;
                case MONTH: d = d.AddMonths(value - (d.Month - 1)); break;
                case DAY_OF_MONTH: d = d.AddDays(value - d.Day); break;
                case HOUR: d = d.AddHours(value - d.Hour % 12); break;
                case HOUR_OF_DAY: d = d.AddHours(value - d.Hour); break;
                case MINUTE: d = d.AddMinutes(value - d.Minute); break;
                case SECOND: d = d.AddSeconds(value - d.Second); break;
                case MILLISECOND: d = d.AddMilliseconds(value - d.Millisecond); break;
                default: throw new java.lang.IllegalArgumentException("field " + field);
            }
            SetLocal(d);
        }

        public void set(int year, int month, int date) { set(YEAR, year); set(MONTH, month); set(DAY_OF_MONTH, date); }

        /// <summary>Sets the local date and time (month from 0), keeping the milliseconds; values out
        /// of range roll over, as Java's lenient calendar does.</summary>
        public void set(int year, int month, int date, int hourOfDay, int minute, int second)
        {
            SetLocal(new global::System.DateTime(year, 1, 1, 0, 0, 0, global::System.DateTimeKind.Unspecified)
                .AddMonths(month).AddDays(date - 1).AddHours(hourOfDay).AddMinutes(minute).AddSeconds(second)
                .AddMilliseconds(((time % 1000) + 1000) % 1000));
        }

        /// <summary>Adds with carry into the larger fields.</summary>
        public void add(int field, int amount)
        {
            // A result outside years 1 to 9999 throws ArgumentOutOfRangeException from DateTime,
            // where Java's calendar takes it.
            global::System.DateTime d = Local();
            switch (field)
            {
                case YEAR: d = d.AddYears(amount); break;
                case MONTH: d = d.AddMonths(amount); break;
                case DAY_OF_MONTH: case DAY_OF_YEAR: d = d.AddDays(amount); break;
                case HOUR: case HOUR_OF_DAY: d = d.AddHours(amount); break;
                case MINUTE: d = d.AddMinutes(amount); break;
                case SECOND: d = d.AddSeconds(amount); break;
                case MILLISECOND: d = d.AddMilliseconds(amount); break;
                default: throw new java.lang.IllegalArgumentException("field " + field);
            }
            SetLocal(d);
        }

        public void roll(int field, bool up) { roll(field, up ? 1 : -1); }

        /// <summary>Java's roll: the field changes within its range and the larger fields stay as they are
        /// (HOUR keeps AM/PM; MINUTE keeps the hour).</summary>
        public void roll(int field, int amount)
        {
            global::System.DateTime d = Local();
            switch (field)
            {
                case HOUR: d = d.AddHours(Wrap(d.Hour % 12, amount, 12) - d.Hour % 12); break;
                case HOUR_OF_DAY: d = d.AddHours(Wrap(d.Hour, amount, 24) - d.Hour); break;
                case MINUTE: d = d.AddMinutes(Wrap(d.Minute, amount, 60) - d.Minute); break;
                case SECOND: d = d.AddSeconds(Wrap(d.Second, amount, 60) - d.Second); break;
                case MILLISECOND: d = d.AddMilliseconds(Wrap(d.Millisecond, amount, 1000) - d.Millisecond); break;
                case MONTH: d = d.AddMonths(Wrap(d.Month - 1, amount, 12) - (d.Month - 1)); break;
                case DAY_OF_MONTH: d = d.AddDays(Wrap(d.Day - 1, amount, global::System.DateTime.DaysInMonth(d.Year, d.Month)) - (d.Day - 1)); break;
                case YEAR: d = d.AddYears(amount); break;
                default: throw new java.lang.IllegalArgumentException("field " + field);
            }
            SetLocal(d);
        }

        private static int Wrap(int value, int amount, int range) { return ((value + amount) % range + range) % range; }
    }
}
