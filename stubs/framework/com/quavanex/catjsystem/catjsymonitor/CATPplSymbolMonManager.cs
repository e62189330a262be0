// Stand-in for the framework's CATPplSymbolMonManager: gives the trace of a component's name, as CATMonitorServices does.
namespace com.quavanex.catjsystem.catjsymonitor
{
    public static class CATPplSymbolMonManager
    {
        public static CATIMonitor createTrace(string iComponent, string iName) { return CATMonitorServices.createTrace(iComponent + "/" + iName); }
    }
}
