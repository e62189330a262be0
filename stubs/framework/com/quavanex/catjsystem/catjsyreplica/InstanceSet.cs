// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.InstanceSet: the instances of a class, in order.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class InstanceSet
    {
        private readonly java.util.Vector _instances = new java.util.Vector();

        public virtual void add(Instance i) { _instances.addElement(i); }
        public virtual int getCount() { return _instances.size(); }
        public virtual Instance getItem(int index) { return (Instance)_instances.elementAt(index); }
        public virtual void remove(int index) { _instances.removeElementAt(index); }

        /// <summary>Puts the instances in that order.</summary>
        public virtual void setItems(Instance[] items)
        {
            _instances.removeAllElements();
            foreach (Instance i in items) _instances.addElement(i);
        }
    }
}
