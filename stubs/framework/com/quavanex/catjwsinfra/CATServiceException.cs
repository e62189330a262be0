// Stand-in for the framework's com.quavanex.catjwsinfra.CATServiceException: a web-service operation's failure, with its error code.
namespace com.quavanex.catjwsinfra
{
    public class CATServiceException : java.lang.Exception
    {
        private readonly int _errorCode;

        public CATServiceException(int errorCode, string message) : base(message)
        {
            _errorCode = errorCode;
        }

        public virtual int getErrorCode() { return _errorCode; }
    }
}
