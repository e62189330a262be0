// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.AttributeType: the type of an attribute.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public sealed class AttributeType
    {
        public static readonly AttributeType String = new AttributeType("String");
        public static readonly AttributeType Integer = new AttributeType("Integer");
        public static readonly AttributeType Date = new AttributeType("Date");

        private readonly string _name;
        private AttributeType(string name) { _name = name; }

        public override string ToString() { return _name; }
    }
}
