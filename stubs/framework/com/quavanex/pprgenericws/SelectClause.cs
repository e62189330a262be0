// Stand-in for the framework's com.quavanex.pprgenericws.SelectClause: the select text of a getObject.
namespace com.quavanex.pprgenericws
{
    public class SelectClause
    {
        private string _value;

        public SelectClause() { }
        public SelectClause(string value) { _value = value; }
        public virtual string getValue() { return _value; }
        public virtual void setValue(string value) { _value = value; }
    }
}
