// Stand-in for the process runner's RunPPRProcessControler: the dialog that runs a process with its parameters.
using com.quavanex.catjdialog;

namespace com.quavanex.PPRProcess
{
    public class RunPPRProcessControler : CATUserDialog
    {
        private java.util.Hashtable _paramList;
        private string _parameters;
        private bool _started;

        public RunPPRProcessControler() { }
        public RunPPRProcessControler(CATDialog parent, string name) : base(parent, name, "RunPPRProcess") { }

        public virtual void setParamList(java.util.Hashtable iParams) { _paramList = iParams; }
        public virtual java.util.Hashtable getParamList() { return _paramList; }
        public virtual void setParameters(string iParameters) { _parameters = iParameters; }
        public virtual string getParameters() { return _parameters; }

        /// <summary>Starts the process from that dialog.</summary>
        public virtual void start(CATDialog iDialog) { _started = true; }
        public virtual bool isStarted() { return _started; }
    }
}
