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
        public CATServiceException(int errorCode) : this(errorCode, null) { }
        /// <summary>Wraps the cause; its message until setMessage gives another.</summary>
        public CATServiceException(java.lang.Exception cause) : base(cause)
        {
            _message = cause.getMessage();
        }
        private string _message;
        private bool _messageSet;
        public virtual void setMessage(string message) { _message = message; _messageSet = true; }
        public override string getMessage() { return _messageSet || _message != null ? _message : base.getMessage(); }
        public override string Message => getMessage() ?? "";

        public virtual int getErrorCode() { return _errorCode; }
    }
}
