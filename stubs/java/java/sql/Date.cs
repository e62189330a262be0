// Stand-in for java.sql.Date: a java.util.Date that prints as yyyy-mm-dd.
namespace java.sql
{
    public class Date : java.util.Date
    {
        public Date(long date) : base(date) { }
        public override string ToString() { return new java.text.SimpleDateFormat("yyyy-MM-dd").format(this); }
    }
}
