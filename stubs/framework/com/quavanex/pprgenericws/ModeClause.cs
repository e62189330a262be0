// Stand-in for the framework's com.quavanex.pprgenericws.ModeClause: the mode of an attribute-definition request.
namespace com.quavanex.pprgenericws
{
    public class ModeClause
    {
        private string _clause;

        public ModeClause() { }
        public ModeClause(string clause) { _clause = clause; }
        public virtual string getClause() { return _clause; }
        public virtual void setClause(string value) { _clause = value; }
    }
}
