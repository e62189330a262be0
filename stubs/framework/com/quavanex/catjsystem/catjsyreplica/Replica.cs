// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.Replica: a replicated set of objects (named in signatures only here).
namespace com.quavanex.catjsystem.catjsyreplica
{
    public class Replica
    {
    }
}
