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

        public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
    }
}
