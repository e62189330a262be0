// Stand-in for the framework's com.quavanex.catjsystem.CATSecurityToken: a named right (read, write...) an ACL grants.
namespace com.quavanex.catjsystem
{
    public sealed class CATSecurityToken
    {
        private readonly string _name;

        public CATSecurityToken(string name) { _name = name; }

        public string getName() { return _name; }
        public override bool Equals(object o) { return o is CATSecurityToken t && t._name == _name; }
        public override int GetHashCode() { return _name.GetHashCode(); }
        public override string ToString() { return _name; }
    }
}
