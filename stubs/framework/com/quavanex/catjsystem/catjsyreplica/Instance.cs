// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.Instance: one row of a class: a value per attribute.
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class Instance
    {
        private readonly ClassDef _classDef;
        private readonly java.util.Hashtable _values = new java.util.Hashtable();

        public Instance(ClassDef classDef) { _classDef = classDef; }

        public virtual ClassDef getClassDef() { return _classDef; }

        /// <summary>The value of the attribute at that index, or null when it has none.</summary>
        public virtual object getValue(int index) { return _values.get(new java.lang.Integer(index)); }

        /// <summary>A null value clears it.</summary>
        public virtual void setValue(int index, object value)
        {
            if (value == null) _values.remove(new java.lang.Integer(index));
            else _values.put(new java.lang.Integer(index), value);
        }
    }
}
