// Stand-in for the maker's trace monitor interface (catjsymonitor.CATIMonitor).
namespace com.quavanex.catjsystem.catjsymonitor
{
    public interface CATIMonitor
    {
        bool isActivated();
        bool isTracing(int level);
        void traceText(string text);
        void traceException(global::System.Exception e);
        void println(string text);
    }
}
