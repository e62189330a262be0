// Stand-in for the maker's trace factory (catjsymonitor.CATMonitorServices): createTrace(name) gives a
// monitor that writes to stderr when tracing is on. Tracing is on for a name listed in the environment
// variable CATTraces (comma separated; "*" for all), at every level.
namespace com.quavanex.catjsystem.catjsymonitor
{
    public static class CATMonitorServices
    {
        public static CATIMonitor createTrace(string name) { return new Monitor(name); }

        private sealed class Monitor : CATIMonitor
        {
            private readonly string _name;
            private readonly bool _on;

            public Monitor(string name)
            {
                _name = name;
                string list = global::System.Environment.GetEnvironmentVariable("CATTraces");
                _on = list != null && global::System.Array.Exists(list.Split(','), n => n.Trim() == "*" || n.Trim() == name);
            }

            public bool isActivated() { return _on; }
            public bool isTracing(int level) { return _on; }
            public void traceText(string text) { if (_on) global::System.Console.Error.WriteLine("[" + _name + "] " + text); }
            public void traceException(global::System.Exception e) { if (_on) global::System.Console.Error.WriteLine("[" + _name + "] " + e); }
            public void println(string text) { traceText(text); }
        }
    }
}
