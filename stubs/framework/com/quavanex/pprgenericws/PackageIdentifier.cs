// Stand-in for the framework's com.quavanex.pprgenericws.PackageIdentifier: a package's name and id.
namespace com.quavanex.pprgenericws
{
    public class PackageIdentifier
    {
        private string _name;
        private sbyte[] _pkID;

        public PackageIdentifier() { }

        public PackageIdentifier(string name, sbyte[] pkID)
        {
            _name = name;
            _pkID = pkID;
        }

        public virtual string getName() { return _name; }
        public virtual sbyte[] getpkID() { return _pkID; }
        public virtual void setName(string name) { _name = name; }
        public virtual void setpkID(sbyte[] pkID) { _pkID = pkID; }

        public override string ToString() { return _name; }
    }
}
