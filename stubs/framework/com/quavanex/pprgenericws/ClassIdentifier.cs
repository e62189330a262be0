// Stand-in for the framework's com.quavanex.pprgenericws.ClassIdentifier: a class's name and the id bytes it carries.
namespace com.quavanex.pprgenericws
{
    public class ClassIdentifier
    {
        private string _name;
        private sbyte[] _pkID;

        public ClassIdentifier() { }

        public ClassIdentifier(string name, sbyte[] pkID)
        {
            _name = name;
            _pkID = pkID;
        }

        public virtual string getName() { return _name; }
        public virtual sbyte[] getpkID() { return _pkID; }
        public virtual void setName(string name) { _name = name; }
        public virtual void setpkID(sbyte[] pkID) { _pkID = pkID; }

        /// <summary>"id name".</summary>
        public override string ToString() { return (_pkID == null ? null : com.ms.vjsharp.lang.StringImpl.createString(_pkID)) + " " + _name; }
    }
}
