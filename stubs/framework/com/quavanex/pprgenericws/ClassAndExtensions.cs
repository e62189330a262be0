// Stand-in for the framework's com.quavanex.pprgenericws.ClassAndExtensions: a class with its extensions (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class ClassAndExtensions
    {
    }
}
