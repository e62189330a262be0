// Stand-in for java.util.GregorianCalendar: the Calendar of the default time zone or of a given one, set to now.
namespace java.util
{
    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() { }

        public GregorianCalendar(TimeZone zone) { this.zone = zone.Zone; }
    }
}
