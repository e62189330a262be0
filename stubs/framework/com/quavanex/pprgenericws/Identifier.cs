// Stand-in for the framework's com.quavanex.pprgenericws.Identifier: an object identifier (its bytes).
namespace com.quavanex.pprgenericws
{
    public class Identifier
    {
        private sbyte[] _identifier;

        public Identifier() { }
        public Identifier(sbyte[] identifier) { _identifier = identifier; }

        public virtual sbyte[] getIdentifier() { return _identifier; }
        public virtual void setIdentifier(sbyte[] identifier) { _identifier = identifier; }

        public override string ToString() { return _identifier == null ? null : com.ms.vjsharp.lang.StringImpl.createString(_identifier); }
    }
}
