// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.Replica: a named set of classes, each with its
// attribute definitions and instances (rows of values).
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class Replica
    {
        private readonly string _name;
        private readonly ClassDefSet _classes = new ClassDefSet();

        public Replica() { }
        public Replica(string name) { _name = name; }

        public virtual string getName() { return _name; }

        /// <summary>A new class of that name in this replica.</summary>
        public virtual ClassDef createClassDef(string name)
        {
            ClassDef c = new ClassDef(name);
            _classes.add(c);
            return c;
        }

        public virtual ClassDefSet getClasses() { return _classes; }

        /// <summary>Each class as "class name", then one line per instance: "attribute=value|attribute=value..." (dates as yyyy/MM/dd HH:mm:ss).</summary>
        public override string ToString()
        {
            global::System.Text.StringBuilder s = new global::System.Text.StringBuilder();
            for (int c = 0; c < _classes.getCount(); c++)
            {
                ClassDef def = _classes.getItem(c);
                if (s.Length > 0) s.Append('\n');
                s.Append("class ").Append(def.getName());
                InstanceSet instances = def.getInstances();
                for (int i = 0; i < instances.getCount(); i++)
                {
                    s.Append('\n');
                    Instance inst = instances.getItem(i);
                    for (int a = 0; a < def.getAttributes().getCount(); a++)
                    {
                        if (a > 0) s.Append('|');
                        object v = inst.getValue(a);
                        s.Append(def.getAttributes().getItem(a).getName()).Append('=').Append(v == null ? "" : v is java.util.Date d ? new java.text.SimpleDateFormat("yyyy/MM/dd HH:mm:ss").format(d) : java.lang.StringBuffer.valueOf(v));
                    }
                }
            }
            return s.ToString();
        }
    }
}
