// Stand-in for the framework's com.quavanex.PPRNPEWS.utils.PPRReplicaSortServices: sorts the instances of a replica's class
// by an attribute's values (strings, numbers, dates; instances without a value last).
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.PPRNPEWS.utils
{
    public class PPRReplicaSortServices
    {
        private readonly ReplicaHolder _holder;
        private readonly string _type;

        public PPRReplicaSortServices(ReplicaHolder holder, string type)
        {
            _holder = holder;
            _type = type;
        }

        public virtual void sort(string attribute, bool ascending)
        {
            Replica replica = _holder == null ? null : _holder.getValue();
            ClassDef def = replica == null ? null : replica.getClasses().getItem(_type);
            if (def == null) return;
            InstanceSet set = def.getInstances();
            Instance[] items = new Instance[set.getCount()];
            for (int i = 0; i < items.Length; i++) items[i] = set.getItem(i);
            global::System.Comparison<Instance> byValue = (a, b) =>
            {
                object va = PPRReplicaServices.getInstanceValue(a, attribute), vb = PPRReplicaServices.getInstanceValue(b, attribute);
                if (va == null || vb == null) return va == null ? (vb == null ? 0 : 1) : -1;
                int c = Compare(va, vb);
                return ascending ? c : -c;
            };
            Instance[] sorted = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(items, x => x, global::System.Collections.Generic.Comparer<Instance>.Create(byValue)));
            set.setItems(sorted);
        }

        private static int Compare(object a, object b)
        {
            if (a is java.lang.Integer ia && b is java.lang.Integer ib) return ia.intValue().CompareTo(ib.intValue());
            if (a is java.util.Date da && b is java.util.Date db) return da.getTime().CompareTo(db.getTime());
            return global::System.String.CompareOrdinal(java.lang.StringBuffer.valueOf(a), java.lang.StringBuffer.valueOf(b));
        }
    }
}
