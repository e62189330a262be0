// Stand-in for java.lang.Class over System.Type.
namespace java.lang
{
    public sealed class Class
    {
        private readonly global::System.Type _type;

        private Class(global::System.Type type) { _type = type; }

        public static Class FromType(global::System.Type type) { return new Class(type); }

        public global::System.Type ToType() { return _type; }

        public string getName() { return _type.FullName; }

        public bool isAssignableFrom(Class other) { return _type.IsAssignableFrom(other._type); }

        public bool isInstance(object o) { return o != null && _type.IsInstanceOfType(o); }

        public override bool Equals(object o) { return o is Class c && c._type == _type; }
        public override int GetHashCode() { return _type.GetHashCode(); }
        public override string ToString() { return (_type.IsInterface ? "interface " : "class ") + getName(); }
    }
}
