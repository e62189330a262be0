// Stand-in for the framework's com.quavanex.enovfederationaccess.enovfedeutils.ENOVCondition: one "attribute operator value" test of a query.
namespace com.quavanex.enovfederationaccess.enovfedeutils
{
    public class ENOVCondition
    {
        private readonly string _attribute;
        private readonly string _operator;
        private readonly string _value;

        public ENOVCondition(string attribute, string @operator, string value)
        {
            _attribute = attribute;
            _operator = @operator;
            _value = value;
        }

        public virtual string getAttribute() { return _attribute; }
        public virtual string getOperator() { return _operator; }
        public virtual string getValue() { return _value; }
    }
}
