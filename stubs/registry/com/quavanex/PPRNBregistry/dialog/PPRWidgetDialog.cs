// Stand-in for the registry's PPRWidgetDialog: a navigator widget built from a dialog resource, with its controller
// name and actions; activate is called when it is shown, activateAgain when it is shown again.
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
    public class PPRWidgetDialog : CATUserDialog
    {
        public PPRWidgetDialog() { }
        public PPRWidgetDialog(CATDialog iParent, string iName, string iResource) : base(iParent, iName, iResource) { }

        public virtual string getCtrlName() { return null; }
        public virtual ActionDescription[] getSupportedActions() { return new ActionDescription[0]; }
        /// <summary>The actions the widget offers on those objects.</summary>
        public virtual ActionDescription[] getSupportedActions(com.quavanex.PPRNBbase.uid.PortalUID[] iUids) { return getSupportedActions(); }
        public virtual void activate() { }

        /// <summary>Called when the widget is destroyed.</summary>
        public virtual void listenDestroyEvent() { }
        public virtual void activateAgain() { }

        /// <summary>Tells the portal this widget has the focus: it becomes the session's focused widget.</summary>
        public virtual void processFocusNotification()
        {
            com.quavanex.catjsystem.CATSession session = getSession();
            if (session != null) session.setVolatileProperty("PPRWidgetDialog.Focus", this);
        }
    }
}
