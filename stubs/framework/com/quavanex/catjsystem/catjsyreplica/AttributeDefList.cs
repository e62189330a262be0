// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.AttributeDefList: the attributes of a class, in order.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class AttributeDefList
    {
        private readonly java.util.Vector _attributes = new java.util.Vector();

        public virtual void add(AttributeDef a) { _attributes.addElement(a); }
        public virtual int getCount() { return _attributes.size(); }
        public virtual AttributeDef getItem(int index) { return (AttributeDef)_attributes.elementAt(index); }
    }
}
