// Stand-in for the framework's com.quavanex.catjwsinfra.catjwsitype.StringHolder: an out parameter holding a string (named in signatures only here).
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public class StringHolder
    {
    }
}
