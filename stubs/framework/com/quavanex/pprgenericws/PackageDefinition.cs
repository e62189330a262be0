// Stand-in for the framework's com.quavanex.pprgenericws.PackageDefinition: a package (environment) and its alias.
namespace com.quavanex.pprgenericws
{
    public class PackageDefinition
    {
        private string _alias;
        private PackageIdentifier _identifier;

        public virtual string getAlias() { return _alias; }
        public virtual void setAlias(string alias) { _alias = alias; }
        public virtual PackageIdentifier getIdentifier() { return _identifier; }
        public virtual void setIdentifier(PackageIdentifier identifier) { _identifier = identifier; }

        /// <summary>"name alias".</summary>
        public override string ToString() { return (_identifier == null ? null : _identifier.getName()) + " " + _alias; }
    }
}
