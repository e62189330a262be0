// Stand-in for the framework's CATMonitorServices: makes trace channels. Tracing is on when the environment
// variable CATTraceLevel is a level >= 1 (and, when CATTraceFilter is set, the channel name contains it);
// traces go to stderr as "[name] text".
namespace com.quavanex.catjsystem.catjsymonitor
{
    public static class CATMonitorServices
    {
        public static CATIMonitor createTrace(string name) { return new Monitor(name); }

        private sealed class Monitor : CATIMonitor
        {
            private readonly string _name;
            public Monitor(string name) { _name = name; }

            private int Level()
            {
                string filter = global::System.Environment.GetEnvironmentVariable("CATTraceFilter");
                if (!string.IsNullOrEmpty(filter) && (_name == null || !_name.Contains(filter))) return 0;
                return int.TryParse(global::System.Environment.GetEnvironmentVariable("CATTraceLevel"), out int l) ? l : 0;
            }

            public bool isTracing(int level) { return Level() >= level; }
            public bool isActivated() { return Level() >= 1; }

            public void traceText(string text)
            {
                if (isActivated()) java.lang.System.err.println("[" + _name + "] " + text);
            }

            public void traceException(string text, global::System.Exception e)
            {
                if (isActivated()) java.lang.System.err.println("[" + _name + "] " + text + ": " + java.lang.Throwable.JavaString(e));
            }

            public void println(string text) { traceText(text); }
        }
    }
}
