// Stand-in for the framework's com.quavanex.enovfederationaccess.enovfedeutils.ENOVMap: one object's attributes by key (a Hashtable).
namespace com.quavanex.enovfederationaccess.enovfedeutils
{
    public class ENOVMap : java.util.Hashtable
    {
        public ENOVMap() { }
    }
}
