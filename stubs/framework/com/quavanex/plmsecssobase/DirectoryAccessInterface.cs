// Stand-in for the framework's com.quavanex.plmsecssobase.DirectoryAccessInterface: what an SSO repository's factory hands out.
namespace com.quavanex.plmsecssobase
{
    public interface DirectoryAccessInterface
    {
    }
}
