// Stand-in for the framework's com.quavanex.pprgenericws.pprvisualdef.PPRDisplayDefinitionHolder (named in signatures only here).
namespace com.quavanex.pprgenericws.pprvisualdef
{
    public class PPRDisplayDefinitionHolder
    {
    }
}
