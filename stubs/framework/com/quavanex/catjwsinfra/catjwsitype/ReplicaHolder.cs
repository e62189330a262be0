// Stand-in for the framework's com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder: an out parameter holding a Replica.
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public class ReplicaHolder
    {
        private com.quavanex.catjsystem.catjsyreplica.Replica _value;
        public virtual com.quavanex.catjsystem.catjsyreplica.Replica getValue() { return _value; }
        public virtual void setValue(com.quavanex.catjsystem.catjsyreplica.Replica value) { _value = value; }
    }
}
