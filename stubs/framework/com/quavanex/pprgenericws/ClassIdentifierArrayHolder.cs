// Stand-in for the framework's com.quavanex.pprgenericws.ClassIdentifierArrayHolder: an out parameter holding class identifiers.
namespace com.quavanex.pprgenericws
{
    public class ClassIdentifierArrayHolder
    {
        private ClassIdentifier[] _value;
        public virtual ClassIdentifier[] getValue() { return _value; }
        public virtual void setValue(ClassIdentifier[] value) { _value = value; }
    }
}
