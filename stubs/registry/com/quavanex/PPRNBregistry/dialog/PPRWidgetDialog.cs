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
        public virtual void activate() { }
        public virtual void activateAgain() { }
    }
}
