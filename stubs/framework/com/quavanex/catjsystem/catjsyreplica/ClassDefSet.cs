// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.ClassDefSet: the classes of a replica.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class ClassDefSet
    {
        private readonly java.util.Vector _classes = new java.util.Vector();

        public virtual void add(ClassDef c) { _classes.addElement(c); }
        public virtual int getCount() { return _classes.size(); }
        public virtual ClassDef getItem(int index) { return (ClassDef)_classes.elementAt(index); }

        /// <summary>The class of that name, or null.</summary>
        public virtual ClassDef getItem(string name)
        {
            for (int i = 0; i < _classes.size(); i++)
                if (((ClassDef)_classes.elementAt(i)).getName() == name) return (ClassDef)_classes.elementAt(i);
            return null;
        }
    }
}
