// Stand-in for the framework's com.quavanex.pprgenericws.DirEnum: the direction of an expand (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class DirEnum
    {
    }
}
