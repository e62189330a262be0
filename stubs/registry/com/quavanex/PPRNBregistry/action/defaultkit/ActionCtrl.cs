// Stand-in for the registry's ActionCtrl: what to run for an action: a target (a dialog command or a notification
// class), its kind and its parameters.
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    public class ActionCtrl : ActionCtrlIF
    {
        private readonly string _target, _kind;
        private readonly int _type, _mode;
        private readonly string[] _params;

        public ActionCtrl(string target, int type, int mode, string kind, string[] parameters)
        {
            _target = target; _type = type; _mode = mode; _kind = kind; _params = parameters;
        }

        public virtual string getTarget() { return _target; }
        public virtual int getType() { return _type; }
        public virtual int getMode() { return _mode; }
        public virtual string getKind() { return _kind; }
        public virtual string[] getParameters() { return _params; }
    }
}
