// Stand-in for the framework's CATSystemException: a system resource (environment, session) that cannot be opened.
namespace com.quavanex.catjsystem
{
    public class CATSystemException : java.lang.Exception
    {
        public CATSystemException(string message) : base(message) { }
    }
}
