// Stand-in for java.util.GregorianCalendar: the Calendar of the default time zone, set to now.
namespace java.util
{
    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() { }
    }
}
