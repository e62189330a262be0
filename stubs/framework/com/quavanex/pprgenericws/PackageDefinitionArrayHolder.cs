// Stand-in for the framework's com.quavanex.pprgenericws.PackageDefinitionArrayHolder: an out parameter holding package definitions.
namespace com.quavanex.pprgenericws
{
    public class PackageDefinitionArrayHolder
    {
        private PackageDefinition[] _value;
        public virtual PackageDefinition[] getValue() { return _value; }
        public virtual void setValue(PackageDefinition[] value) { _value = value; }
    }
}
