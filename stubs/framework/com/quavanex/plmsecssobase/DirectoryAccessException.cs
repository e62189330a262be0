// Stand-in for the framework's com.quavanex.plmsecssobase.DirectoryAccessException: an SSO repository's refusal or failure.
namespace com.quavanex.plmsecssobase
{
    public class DirectoryAccessException : java.lang.Exception
    {
        public DirectoryAccessException(string message) : base(message) { }
    }
}
