// Stand-in for java.lang.System: the standard streams, exit, the environment and the clock.
namespace java.lang
{
    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput());
        public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError());

        /// <summary>Ends the process with that code, as the JVM does.</summary>
        public static void exit(int status)
        {
            @out.flush();
            err.flush();
            global::System.Environment.Exit(status);
        }

        public static string getenv(string name) { return global::System.Environment.GetEnvironmentVariable(name); }

        private static readonly java.util.Hashtable _props = new java.util.Hashtable();

        /// <summary>The system properties, as `java -Dname=value` sets them; null when unset.
        /// java.class.path defaults to the program's own folder.</summary>
        public static string getProperty(string key)
        {
            if (key == null) throw new NullPointerException("key can't be null");
            object v = _props.get(key);
            if (v == null && key == "java.class.path") return global::System.AppContext.BaseDirectory;
            return (string)v;
        }

        public static string setProperty(string key, string value)
        {
            if (key == null) throw new NullPointerException("key can't be null");
            return (string)_props.put(key, value);
        }

        public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }
}
