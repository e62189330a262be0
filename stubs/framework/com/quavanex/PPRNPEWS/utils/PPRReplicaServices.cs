// Stand-in for the framework's com.quavanex.PPRNPEWS.utils.PPRReplicaServices: reads and writes an instance's values by
// attribute name.
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.PPRNPEWS.utils
{
    public class PPRReplicaServices
    {
        /// <summary>The index of the attribute of that name in the list, or -1.</summary>
        public static int getAttributeIndex(AttributeDefList attributes, string name)
        {
            if (attributes != null)
                for (int i = 0; i < attributes.getCount(); i++)
                    if (attributes.getItem(i).getName() == name) return i;
            return -1;
        }

        /// <summary>Sets the value of the named attribute; an attribute the instance's class lacks is ignored.</summary>
        public static void setInstanceValue(Instance instance, string attribute, object value)
        {
            int index = getAttributeIndex(instance.getClassDef().getAttributes(), attribute);
            if (index != -1) instance.setValue(index, value);
        }

        /// <summary>The value of the named attribute, or null.</summary>
        public static object getInstanceValue(Instance instance, string attribute)
        {
            int index = getAttributeIndex(instance.getClassDef().getAttributes(), attribute);
            return index == -1 ? null : instance.getValue(index);
        }

        /// <summary>Whether the holder's replica has the class iType; writes to stderr when it has not.</summary>
        public static bool checkReplicaModels(ReplicaHolder holder, string iType)
        {
            Replica replica = holder == null ? null : holder.getValue();
            bool found = replica != null && replica.getClasses().getItem(iType) != null;
            if (!found) java.lang.System.err.println("PPRReplicaServices.checkReplicaModels: no class " + iType + " in " + (replica == null ? null : replica.getName()));
            return found;
        }
    }
}
