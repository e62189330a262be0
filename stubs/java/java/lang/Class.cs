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

        /// <summary>The class of that full name in the program's assemblies (those loaded, then the ones they
        /// reference); ClassNotFoundException when there is none.</summary>
        public static Class forName(string className)
        {
            global::System.Collections.Generic.HashSet<string> seen = new global::System.Collections.Generic.HashSet<string>();
            global::System.Collections.Generic.Queue<global::System.Reflection.Assembly> todo = new global::System.Collections.Generic.Queue<global::System.Reflection.Assembly>(global::System.AppDomain.CurrentDomain.GetAssemblies());
            while (todo.Count > 0)
            {
                global::System.Reflection.Assembly a = todo.Dequeue();
                if (!seen.Add(a.FullName)) continue;
                global::System.Type t = a.GetType(className, false);
                if (t != null) return new Class(t);
                foreach (global::System.Reflection.AssemblyName r in a.GetReferencedAssemblies())
                {
                    if (seen.Contains(r.FullName)) continue;
                    try { todo.Enqueue(global::System.Reflection.Assembly.Load(r)); }
                    catch (global::System.IO.IOException) { }
                }
            }
            throw new ClassNotFoundException(className);
        }

        /// <summary>A new instance through the public parameterless constructor.</summary>
        public object newInstance()
        {
            global::System.Reflection.ConstructorInfo c = _type.GetConstructor(global::System.Type.EmptyTypes);
            if (_type.IsAbstract || _type.IsInterface) throw new InstantiationException(getName());
            if (c == null) throw new IllegalAccessException(getName());
            try { return c.Invoke(null); }
            catch (global::System.Reflection.TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public bool isAssignableFrom(Class other) { return _type.IsAssignableFrom(other._type); }

        public override bool Equals(object o) { return o is Class c && c._type == _type; }
        public override int GetHashCode() { return _type.GetHashCode(); }
        public override string ToString() { return (_type.IsInterface ? "interface " : "class ") + getName(); }
    }
}
