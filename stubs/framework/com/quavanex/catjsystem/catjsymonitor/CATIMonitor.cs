// Stand-in for the framework's CATIMonitor: a named trace channel.
namespace com.quavanex.catjsystem.catjsymonitor
{
    public interface CATIMonitor
    {
        /// <summary>Whether messages of that level (1 = normal, higher = more detail) are written.</summary>
        bool isTracing(int level);
        bool isActivated();
        void traceText(string text);
        void traceException(string text, global::System.Exception e);
        void println(string text);
    }
}
