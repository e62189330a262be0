// Stand-in for java.util.Calendar: the field numbers and the field access the code uses.
namespace java.util
{
    public abstract class Calendar
    {
        public const int YEAR = 1;
        public const int MONTH = 2;
        public const int DATE = 5;
        public const int DAY_OF_YEAR = 6;
        public const int DAY_OF_WEEK = 7;
        public const int HOUR_OF_DAY = 11;
        public const int MINUTE = 12;
        public const int SECOND = 13;

        public abstract int get(int field);
        public abstract void set(int year, int month, int date, int hourOfDay, int minute, int second);
        public abstract void setTime(Date date);
        public abstract Date getTime();
    }
}
