// Stand-in for the framework's com.quavanex.pprgenericws.IdentifierHolder: an out parameter holding an identifier.
namespace com.quavanex.pprgenericws
{
    public class IdentifierHolder
    {
        private Identifier _value;
        public virtual Identifier getValue() { return _value; }
        public virtual void setValue(Identifier value) { _value = value; }
    }
}
