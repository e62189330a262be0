// Stand-in for the framework's com.quavanex.enovfederationaccess.enovfedeutils.ENOVContainer: a list of result objects (ENOVMap), in order.
namespace com.quavanex.enovfederationaccess.enovfedeutils
{
    public class ENOVContainer : java.util.Vector
    {
        public ENOVContainer() { }
    }
}
