// Stand-in for the dialog toolkit's CATDialog: a widget in a tree of widgets, belonging to a session. It draws nothing.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDialog
    {
        private readonly CATDialog _parent;
        private readonly string _name;
        private CATSession _session;

        public CATDialog() { }

        public CATDialog(CATDialog parent, string name)
        {
            _parent = parent;
            _name = name;
        }

        public virtual CATDialog getParent() { return _parent; }
        public virtual string getName() { return _name; }
        public virtual void setSession(CATSession session) { _session = session; }

        /// <summary>The session set on this widget, else its parent's, else the current one.</summary>
        public virtual CATSession getSession()
        {
            if (_session != null) return _session;
            return _parent != null ? _parent.getSession() : CATSession.getCurrentSession();
        }
    }
}
