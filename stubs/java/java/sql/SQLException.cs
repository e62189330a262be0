// Stand-in for java.sql.SQLException: a database access error.
namespace java.sql
{
    public class SQLException : java.lang.Exception
    {
        public SQLException(string reason) : base(reason) { }
        public SQLException(string reason, global::System.Exception cause) : base(reason, cause) { }
    }
}
