// Stand-in for java.sql.Timestamp: a java.util.Date that prints as yyyy-mm-dd hh:mm:ss.f.
namespace java.sql
{
    public class Timestamp : java.util.Date
    {
        public Timestamp(long time) : base(time) { }
        public override string ToString()
        {
            string millis = ((int)(((getTime() % 1000) + 1000) % 1000)).ToString("000").TrimEnd('0');
            return new java.text.SimpleDateFormat("yyyy-MM-dd HH:mm:ss").format(this) + "." + (millis.Length == 0 ? "0" : millis);
        }
    }
}
