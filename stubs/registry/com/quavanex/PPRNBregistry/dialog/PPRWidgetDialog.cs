// Stand-in for the registry's PPRWidgetDialog: a navigator widget built from a dialog resource, with its controller
// name and actions; activate is called when it is shown, activateAgain when it is shown again (PPRActivateIF).
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
    public class PPRWidgetDialog : CATUserDialog, com.quavanex.PPRNBbase.interfaces.PPRActivateIF
    {
        public PPRWidgetDialog() { }
        public PPRWidgetDialog(CATDialog iParent, string iName, string iResource) : base(iParent, iName, iResource) { }

        public virtual string getCtrlName() { return null; }
        public virtual ActionDescription[] getSupportedActions() { return new ActionDescription[0]; }
        /// <summary>The actions the widget offers on those objects besides those of getSupportedActions (none here).</summary>
        public virtual ActionDescription[] getSupportedActions(com.quavanex.PPRNBbase.uid.PortalUID[] iUids) { return null; }
        public virtual void activate() { }

        /// <summary>Called when the widget is destroyed.</summary>
        public virtual void listenDestroyEvent() { }
        public virtual void activateAgain() { }

        private readonly com.quavanex.catjdialog.CATNotification _close = new com.quavanex.catjdialog.CATNotification();
        private bool _onTop = true;

        /// <summary>The widget's id in the portal: its path.</summary>
        public virtual string getWidgetID() { return getPath(); }

        /// <summary>Whether the widget stays over the others.</summary>
        public virtual void setIsOnTop(bool onTop) { _onTop = onTop; }
        public virtual bool isOnTop() { return _onTop; }

        /// <summary>The notification sent when the widget asks to be closed.</summary>
        public virtual com.quavanex.catjdialog.CATNotification getCloseNotification() { return _close; }

        /// <summary>Asks the portal to close the widget: sends its close notification.</summary>
        public virtual void processCloseNotification(com.quavanex.catjsystem.CATSession iSession) { sendNotification(_close); }

        /// <summary>Tells the portal this widget has the focus: it becomes the session's focused widget.</summary>
        public virtual void processFocusNotification()
        {
            com.quavanex.catjsystem.CATSession session = getSession();
            if (session != null) session.setVolatileProperty("PPRWidgetDialog.Focus", this);
        }
    }
}
