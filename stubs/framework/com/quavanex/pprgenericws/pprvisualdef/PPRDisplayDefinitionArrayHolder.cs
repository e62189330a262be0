// Stand-in for the framework's com.quavanex.pprgenericws.pprvisualdef.PPRDisplayDefinitionArrayHolder (named in signatures only here).
namespace com.quavanex.pprgenericws.pprvisualdef
{
    public class PPRDisplayDefinitionArrayHolder
    {
    }
}
