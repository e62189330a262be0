// Stand-in for the dialog toolkit's CATDialog: a widget in a tree of widgets, belonging to a session, with the
// callbacks set on its notifications (called by name). It draws nothing.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDialog : CATCallbackSource
    {
        private readonly CATDialog _parent;
        private readonly string _name;
        private CATSession _session;
        private readonly java.util.Vector _children = new java.util.Vector();
        private readonly java.util.Vector _callbacks = new java.util.Vector();
        private bool _destroyed;

        public CATDialog() { }

        public CATDialog(CATDialog parent, string name)
        {
            _parent = parent;
            _name = name;
            if (parent != null) parent._children.addElement(this);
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

        /// <summary>The child widgets, in creation order.</summary>
        public virtual java.util.Enumeration getChildren() { return _children.elements(); }

        /// <summary>The child of that name, or null.</summary>
        public virtual CATDialog getChild(string name)
        {
            for (int i = 0; i < _children.size(); i++)
                if (((CATDialog)_children.elementAt(i)).getName() == name) return (CATDialog)_children.elementAt(i);
            return null;
        }

        /// <summary>Removes the widget from its parent.</summary>
        public virtual void requestDestruction()
        {
            _destroyed = true;
            if (_parent != null) _parent._children.removeElement(this);
        }

        public virtual bool isDestroyed() { return _destroyed; }

        /// <summary>When the notification is sent, iTarget's public method iMethod(CATDialog, CATNotification, object data)
        /// is called.</summary>
        public virtual void addCallback(CATNotification iNotification, object iTarget, string iMethod, object iData)
        {
            _callbacks.addElement(new object[] { iNotification, iTarget, iMethod, iData });
        }

        /// <summary>The class that extends iClass for the extension iExtension (none here).</summary>
        public virtual string getExtensionClass(string iClass, string iExtension) { return null; }

        /// <summary>Object.clone: a shallow copy.</summary>
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }

        /// <summary>Calls the callbacks set on that notification.</summary>
        public virtual void sendNotification(CATNotification iNotification)
        {
            object[] callbacks = new object[_callbacks.size()];
            _callbacks.copyInto(callbacks);
            foreach (object[] cb in callbacks)
                if (cb[0] == iNotification)
                    cb[1].GetType().GetMethod((string)cb[2], new[] { typeof(CATDialog), typeof(CATNotification), typeof(object) })
                        .Invoke(cb[1], new[] { this, iNotification, cb[3] });
        }
    }
}
