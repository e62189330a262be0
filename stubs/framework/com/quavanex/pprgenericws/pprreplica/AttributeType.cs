// Stand-in for the maker's replica attribute types (pprgenericws.pprreplica.AttributeType).
namespace com.quavanex.pprgenericws.pprreplica
{
    public sealed class AttributeType
    {
        public static readonly AttributeType String = new AttributeType("String");
        public static readonly AttributeType Integer = new AttributeType("Integer");
        public static readonly AttributeType Short = new AttributeType("Short");
        public static readonly AttributeType Double = new AttributeType("Double");
        public static readonly AttributeType Date = new AttributeType("Date");

        private readonly string _name;
        private AttributeType(string name) { _name = name; }
        public override string ToString() { return _name; }
    }
}
