// Stand-in for the framework's com.quavanex.plmsecssobase.SSOCredential: one named credential value of a user for an application instance.
namespace com.quavanex.plmsecssobase
{
    public class SSOCredential
    {
        private string _name;
        private string _applicationID;
        private string _owner;
        private string _applicationType;
        private string _value;

        public virtual string getCredentialName() { return _name; }
        public virtual void setCredentialName(string name) { _name = name; }
        public virtual string getCredentialApplicationID() { return _applicationID; }
        public virtual void setCredentialApplicationID(string id) { _applicationID = id; }
        public virtual string getOwner() { return _owner; }
        public virtual void setOwner(string owner) { _owner = owner; }
        public virtual string getCredentialApplicationType() { return _applicationType; }
        public virtual void setCredentialApplicationType(string type) { _applicationType = type; }
        public virtual string getCredentialValue() { return _value; }
        public virtual void setCredentialValue(string value) { _value = value; }
    }
}
