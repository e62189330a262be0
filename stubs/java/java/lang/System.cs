// Stand-in for java.lang.System: the standard streams, exit, the environment, the clock and the system properties.
namespace java.lang
{
    public static class System
    {
        /// <summary>Copies length elements of src from srcPos into dest at destPos (overlapping ranges as if through a
        /// temporary copy).</summary>
        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            global::System.Array.Copy((global::System.Array)src, srcPos, (global::System.Array)dest, destPos, length);
        }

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

        private static java.util.Properties _props = InitProperties();

        private static java.util.Properties InitProperties()
        {
            java.util.Properties p = new java.util.Properties();
            p.put("file.separator", global::System.IO.Path.DirectorySeparatorChar.ToString());
            p.put("path.separator", global::System.IO.Path.PathSeparator.ToString());
            p.put("line.separator", global::System.Environment.NewLine);
            p.put("user.dir", global::System.IO.Directory.GetCurrentDirectory());
            p.put("user.home", global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile));
            p.put("user.name", global::System.Environment.UserName);
            p.put("java.io.tmpdir", global::System.IO.Path.GetTempPath());
            // the class path: the program's own folder
            p.put("java.class.path", global::System.AppContext.BaseDirectory);
            p.put("os.name", global::System.OperatingSystem.IsWindows() ? "Windows" : global::System.OperatingSystem.IsMacOS() ? "Mac OS X" : "Linux");
            return p;
        }

        /// <summary>The live table: changes made to it are seen by getProperty.</summary>
        public static java.util.Properties getProperties() { return _props; }
        public static void setProperties(java.util.Properties props) { _props = props ?? InitProperties(); }
        public static string getProperty(string key) { return _props.getProperty(key); }
        public static string getProperty(string key, string def) { return _props.getProperty(key, def); }
        public static string setProperty(string key, string value) { return (string)_props.setProperty(key, value); }

        public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }
}
