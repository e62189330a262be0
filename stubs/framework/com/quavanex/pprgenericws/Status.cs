// Stand-in for the framework's com.quavanex.pprgenericws.Status: an operation's status (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class Status
    {
    }
}
