// Stand-in for the framework's com.quavanex.plmsecssoserver.plmsessosrvinterfaces.SSOIServerAdmin: the SSO server's calls for any named user.
using com.quavanex.plmsecssobase;

namespace com.quavanex.plmsecssoserver.plmsessosrvinterfaces
{
    public interface SSOIServerAdmin
    {
        string[] getAllRegisteredApplication();
        string[] getAllSSOUsers();
        string getDefaultInstanceNameBySSOUsername(string iUser, string iApplicationName);
        string[] getUserApplicationInstancesBySSOUsername(string iUser, string iApplicationName);
        SSOCredential[] getUserCredentialsBySSOUsername(string iUser, string iApplication, string iInstanceName);
        bool isSSOUserAuthorizedBySSOUsername(string iUser, string iApplicationName);
        int setDefaultInstanceNameBySSOUsername(string iUser, string iApplicationName, string iInstanceName);
        int setUserCredentialsBySSOUsername(string iUser, string iApplication, string iInstanceName, SSOCredential[] iValues, bool iDefault);
        int unsetUserCredentials(string iUser, string iApplicationName, string iInstanceName);
        string exportUserCredentials(string[] iUsers);
    }
}
