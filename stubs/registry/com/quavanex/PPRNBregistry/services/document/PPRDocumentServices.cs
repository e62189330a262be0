// Stand-in for the registry's PPRDocumentServices: an adapter's document-open model (the class named by the Impl
// DocumentFileOpen of its declaration) and a file name's extension.
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBregistry.services.document
{
    public class PPRDocumentServices
    {
        /// <summary>The separator between the items of a list of ids or names held in one value.</summary>
        public const string ID_SEPARATOR = ";";

        /// <summary>A new model of the adapter's class, or null when it names none.</summary>
        public static PPRDocumentFileOpenIF getDocumentFileOpenModel(CATSession iSession, string iAdapter)
        {
            return AdapterFiles.Create(AdapterFiles.Impl(AdapterFiles.Env(iSession), iAdapter, "DocumentFileOpen")) as PPRDocumentFileOpenIF;
        }

        /// <summary>The text after the last '.' of the name, or "" when it has none.</summary>
        public static string getDocumentExtension(string iName)
        {
            int dot = iName == null ? -1 : iName.LastIndexOf('.');
            return dot < 0 ? "" : iName.Substring(dot + 1);
        }
    }
}
