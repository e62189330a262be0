// Stand-in for the dialog toolkit's CATUserDialog: a frame built from a dialog resource (its description, see
// CATDialogBuilder), with the controller that the description names.
namespace com.quavanex.catjdialog
{
    public class CATUserDialog : CATFrame
    {
        private readonly string _resource;

        public CATUserDialog() { }
        public CATUserDialog(CATDialog parent, string name, string resource) : base(parent, name)
        {
            _resource = resource;
            CATDialogBuilder.build(this, resource);
        }

        public virtual string getResource() { return _resource; }

        /// <summary>The object whose fields and callbacks the description sets: the dialog itself or its controller.</summary>
        public virtual object getController() { return _controller ?? this; }
        public virtual void setController(object controller) { _controller = controller; }
        private object _controller;
    }
}
