// Stand-in for the framework's com.quavanex.pprgenericws.IdentifierArrayHolder: an out parameter holding identifiers.
namespace com.quavanex.pprgenericws
{
    public class IdentifierArrayHolder
    {
        private Identifier[] _value;
        public virtual Identifier[] getValue() { return _value; }
        public virtual void setValue(Identifier[] value) { _value = value; }
    }
}
