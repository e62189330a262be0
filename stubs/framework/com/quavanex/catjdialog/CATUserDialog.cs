// Stand-in for the dialog toolkit's CATUserDialog: a frame built from a dialog resource.
namespace com.quavanex.catjdialog
{
    public class CATUserDialog : CATFrame
    {
        private readonly string _resource;
        private bool _displayed = true;

        public CATUserDialog() { }
        public CATUserDialog(CATDialog parent, string name, string resource) : base(parent, name) { _resource = resource; }

        public virtual string getResource() { return _resource; }

        /// <summary>Shows or hides the dialog.</summary>
        public virtual void setVisibility(bool visible) { _displayed = visible; }
        public virtual bool isDisplayed() { return _displayed; }
    }
}
