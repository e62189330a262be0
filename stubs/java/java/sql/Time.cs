// Stand-in for java.sql.Time: a java.util.Date that prints as hh:mm:ss.
namespace java.sql
{
    public class Time : java.util.Date
    {
        public Time(long time) : base(time) { }
        public override string ToString() { return new java.text.SimpleDateFormat("HH:mm:ss").format(this); }
    }
}
