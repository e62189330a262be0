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

        /// <summary>The text of key in the catalog of the dialog resource holding this widget (or this dialog's own),
        /// or the default.</summary>
        public virtual string getNLS(string key, string defaultValue)
        {
            CATDialog d = this;
            while (d != null && !(d is CATUserDialog)) d = d.getParent();
            string catalog = d == null ? null : ((CATUserDialog)d).getResource();
            CATSession session = getSession();
            string text = session == null ? null : session.getMessageCatalog().get(catalog, key);
            return text ?? defaultValue;
        }

        /// <summary>Shows or hides the widget.</summary>
        public virtual void setVisibility(bool visible) { _hidden = !visible; }
        public virtual bool isDisplayed() { return !_hidden; }
        private bool _hidden;

        /// <summary>Whether the session's user holds a licence for the product (asks the licence server).</summary>
        public virtual bool checkProductLicense(string iProductName)
        {
            CATSession session = getSession();
            if (session == null) return false;
            catjsystem.catjsylm.CATLM lm = catjsystem.catjsylm.CATLicenseServer.getLM(session);
            catjsystem.catjsylm.CATLMContext context = catjsystem.catjsylm.CATLicenseServer.getContext(session);
            return lm != null && context != null && lm.isProductAuthorized(context, iProductName);
        }

        /// <summary>The names from the top widget down to this one, joined by '.'.</summary>
        public virtual string getPath() { return _parent == null || _parent.getPath() == null ? _name : _parent.getPath() + "." + _name; }

        /// <summary>The child widgets, in creation order (as they are now: one destroyed meanwhile stays in the enumeration).</summary>
        public virtual java.util.Enumeration getChildren()
        {
            java.util.Vector children = new java.util.Vector();
            for (int i = 0; i < _children.size(); i++) children.addElement(_children.elementAt(i));
            return children.elements();
        }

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

        /// <summary>The notification sent once the dialog is built from its description and opened.</summary>
        public virtual CATNotification getCreateNotification() { return _create; }
        private readonly CATNotification _create = new CATNotification();

        /// <summary>The notification sent when the dialog's document is set (after the create notification of a dialog
        /// opened by stacking its document).</summary>
        public virtual CATNotification getDocumentChangedNotification() { return _documentChanged; }
        private readonly CATNotification _documentChanged = new CATNotification();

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
        public virtual void sendNotification(CATNotification iNotification) { notify(iNotification, iNotification); }

        /// <summary>The notification sent with the command the user chose in the widget's menu (a CATMenuNotification).</summary>
        public virtual CATNotification getMenuNotification() { return _menu; }
        private readonly CATNotification _menu = new CATNotification();

        /// <summary>The user chooses that command in the widget's menu or toolbar.</summary>
        public virtual void chooseCommand(string iCommandID) { notify(_menu, new CATMenuNotification(iCommandID)); }

        /// <summary>Calls the callbacks set on iKind with iSent (a notification of that kind carrying data).</summary>
        protected virtual void notify(CATNotification iKind, CATNotification iSent)
        {
            object[] callbacks = new object[_callbacks.size()];
            _callbacks.copyInto(callbacks);
            foreach (object[] cb in callbacks)
                if (cb[0] == iKind)
                    cb[1].GetType().GetMethod((string)cb[2], new[] { typeof(CATDialog), typeof(CATNotification), typeof(object) })
                        .Invoke(cb[1], new[] { this, iSent, cb[3] });
        }
    }
}
