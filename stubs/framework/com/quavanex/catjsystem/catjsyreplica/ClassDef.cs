// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.ClassDef: a class of a replica, its attributes and instances.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class ClassDef
    {
        private string _name;
        private readonly AttributeDefList _attributes = new AttributeDefList();
        private readonly InstanceSet _instances = new InstanceSet();

        public ClassDef(string name) { _name = name; }

        public virtual string getName() { return _name; }
        public virtual void setName(string name) { _name = name; }
        public virtual AttributeDefList getAttributes() { return _attributes; }
        public virtual InstanceSet getInstances() { return _instances; }

        /// <summary>A new instance of this class, with no values yet.</summary>
        public virtual Instance createInstance()
        {
            Instance i = new Instance(this);
            _instances.add(i);
            return i;
        }
    }
}
