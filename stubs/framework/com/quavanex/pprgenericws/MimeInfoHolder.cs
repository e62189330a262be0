// Stand-in for the framework's com.quavanex.pprgenericws.MimeInfoHolder: an out parameter for a document's mime type (named in signatures only here).
namespace com.quavanex.pprgenericws
{
    public class MimeInfoHolder
    {
    }
}
