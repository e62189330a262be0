// Stand-in for the framework's com.quavanex.pprgenericws.IdentifierArrayHolder: an out parameter holding identifiers (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class IdentifierArrayHolder
    {
    }
}
