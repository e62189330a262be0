// Stand-in for the framework's com.quavanex.pprgenericws.Status: an operation's status text.
namespace com.quavanex.pprgenericws
{
    public class Status
    {
        private string _status;

        public Status() { }
        public Status(string status) { _status = status; }

        public virtual string getStatus() { return _status; }
        public virtual void setStatus(string status) { _status = status; }

        public override string ToString() { return _status; }
    }
}
