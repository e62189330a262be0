// Stand-in for the framework's com.quavanex.pprgenericws.Identifier: an object identifier (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class Identifier
    {
    }
}
