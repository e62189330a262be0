// Stand-in for the framework's com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServer: the SSO server's calls for the signed-on user.
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
    public interface SSOIServer
    {
        SSOCredentialDescriptor[] getApplicationDescriptors(string iApplicationName);
        string[] getAuthorizedApplications();
        string getDefaultInstanceName(string iApplicationName);
        string[] getUserApplicationInstances(string iApplicationName);
        SSOCredential[] getUserCredentials(string iApplicationTypeName, string iApplicationInstanceName);
        bool isSSOUserAuthorized(string iApplicationName);
        int setDefaultInstanceName(string iApplicationName, string iInstanceName);
        int setUserCredentials(string iApplicationTypeName, string iApplicationInstanceName, SSOCredential[] iCredentials, bool iDefault);
        SSOCredential getSSOToken();
    }
}
