// Stand-in for the framework's CATServletManager: the URI of a servlet path under the servlets' root (the
// environment value CATServletRootURI, default "/").
namespace com.quavanex.catjsystem
{
    public class CATServletManager
    {
        public static string getURI(CATSession iSession, string iPath)
        {
            string root = iSession == null || iSession.getEnv() == null ? "/" : iSession.getEnv().getValue("CATServletRootURI", "/");
            if (!root.EndsWith("/")) root += "/";
            return root + iPath;
        }
    }
}
