// Stand-in for the framework's com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder: an out parameter holding a Replica (named in signatures only here).
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public class ReplicaHolder
    {
    }
}
