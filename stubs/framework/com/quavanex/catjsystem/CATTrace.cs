// Stand-in for the framework's CATTrace: a named trace printing to stderr when tracing is on (see CATMonitorServices).
namespace com.quavanex.catjsystem
{
    public class CATTrace
    {
        private readonly catjsymonitor.CATIMonitor _monitor;

        public CATTrace(string component, string name) { _monitor = catjsymonitor.CATMonitorServices.createTrace(component + "/" + name); }

        public virtual void println(string text) { _monitor.traceText(text); }

        public virtual bool isActivated() { return _monitor.isActivated(); }
    }
}
