// Stand-in for the framework's com.quavanex.pprgenericws.SelectExpression: the selection text of a query or an expand.
namespace com.quavanex.pprgenericws
{
    public class SelectExpression
    {
        private string _value;

        public SelectExpression() { }
        public SelectExpression(string value) { _value = value; }
        public virtual string getValue() { return _value; }
        public virtual void setValue(string value) { _value = value; }
    }
}
