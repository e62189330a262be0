// Stand-in for the framework's com.quavanex.catjsystem.catjsyreplica.Element: a named item of a replica (an attribute
// definition or an instance).
namespace com.quavanex.catjsystem.catjsyreplica
{
    public interface Element
    {
        string getName();
    }
}
