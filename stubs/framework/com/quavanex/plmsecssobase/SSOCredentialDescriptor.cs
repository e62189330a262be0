// Stand-in for the framework's com.quavanex.plmsecssobase.SSOCredentialDescriptor: the name and type of one credential an application asks for.
namespace com.quavanex.plmsecssobase
{
    public class SSOCredentialDescriptor
    {
        private readonly string _name;
        private readonly string _type;

        public SSOCredentialDescriptor(string name, string type) { _name = name; _type = type; }

        public virtual string getCredentialName() { return _name; }
        public virtual string getCredentialType() { return _type; }
    }
}
