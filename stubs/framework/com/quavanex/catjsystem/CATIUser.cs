// Stand-in for the framework's com.quavanex.catjsystem.CATIUser: the identity a security check is made for.
namespace com.quavanex.catjsystem
{
    public interface CATIUser
    {
        string getUserID();
    }
}
