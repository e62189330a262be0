// Stand-in for the framework's com.quavanex.plmsecssobase.SSOIServerRepository: the SSO server's view of its credential repository.
namespace com.quavanex.plmsecssobase
{
    public interface SSOIServerRepository
    {
        int init(string serverName);
        SSOCredentialDescriptor[] getApplicationDescriptors(string application);
        string[] getAllRegisteredApplication();
        string[] getAllSSOUsers();
        string getDefaultInstanceName(string user, string application);
        string[] getUserApplicationInstances(string user, string application);
        SSOCredential[] getUserCredentials(string user, string application, string instance);
        void setDefaultInstanceName(string user, string application, string instance);
        void setUserCredentials(string user, string application, string instance, SSOCredential[] credentials);
        void unsetUserCredentials(string user, string application, string instance);
        void save();
    }
}
