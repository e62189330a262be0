// Stand-in for java.lang.Class over System.Type: loading by dotted name, new instances and class-path resources.
namespace java.lang
{
    public sealed class Class
    {
        private readonly global::System.Type _type;

        private Class(global::System.Type type) { _type = type; }

        private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class> Classes = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class>();

        /// <summary>The one Class object of a type, so classes compare with == as in Java.</summary>
        public static Class FromType(global::System.Type type) { return Classes.GetOrAdd(type, t => new Class(t)); }

        public global::System.Type ToType() { return _type; }

        public string getName() { return _type.FullName; }

        public bool isAssignableFrom(Class other) { return _type.IsAssignableFrom(other._type); }

        /// <summary>The class of that dotted name (namespaces are the Java packages), looked up in the program's
        /// assemblies, then in those of the java.class.path folders.</summary>
        public static Class forName(string className)
        {
            if (className == null) throw new NullPointerException();
            // the loaded assemblies, then the ones they reference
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
            // the assemblies in the class-path folders
            foreach (string dir in (java.lang.System.getProperty("java.class.path") ?? "").Split(global::System.IO.Path.PathSeparator))
            {
                if (dir.Length == 0 || !global::System.IO.Directory.Exists(dir)) continue;
                foreach (string file in global::System.IO.Directory.GetFiles(dir, "*.dll"))
                {
                    try
                    {
                        global::System.Type t = global::System.Reflection.Assembly.LoadFrom(file).GetType(className, false);
                        if (t != null) return new Class(t);
                    }
                    catch (global::System.BadImageFormatException) { }
                    catch (global::System.IO.IOException) { }
                }
            }
            throw new ClassNotFoundException(className);
        }

        /// <summary>Java's newInstance: abstract classes and interfaces give InstantiationException, a class without a
        /// public no-argument constructor IllegalAccessException or InstantiationException.</summary>
        public object newInstance()
        {
            if (_type.IsAbstract || _type.IsInterface) throw new InstantiationException(getName());
            if (_type.GetConstructor(global::System.Type.EmptyTypes) == null)
            {
                if (_type.GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null) != null)
                    throw new IllegalAccessException(getName());
                throw new InstantiationException(getName());
            }
            try { return global::System.Activator.CreateInstance(_type); }
            catch (global::System.Reflection.TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Java's getResourceAsStream: a name without a leading '/' is relative to this class's package
        /// folder; it is looked for as a file under each folder of java.class.path. Null when not found.</summary>
        public java.io.InputStream getResourceAsStream(string name)
        {
            if (name == null) throw new NullPointerException();
            if (name.StartsWith("/")) name = name.Substring(1);
            else if (_type.Namespace != null) name = _type.Namespace.Replace('.', '/') + "/" + name;
            string classPath = java.lang.System.getProperty("java.class.path") ?? "";
            foreach (string dir in classPath.Split(global::System.IO.Path.PathSeparator))
            {
                if (dir.Length == 0) continue;
                string file = global::System.IO.Path.Combine(dir, name);
                if (global::System.IO.File.Exists(file))
                    return new java.io.StreamInputStream(global::System.IO.File.OpenRead(file));
            }
            return null;
        }

        public bool isInstance(object o) { return o != null && _type.IsInstanceOfType(o); }

        public override bool Equals(object o) { return o is Class c && c._type == _type; }
        public override int GetHashCode() { return _type.GetHashCode(); }
        public override string ToString() { return (_type.IsInterface ? "interface " : "class ") + getName(); }
    }
}
