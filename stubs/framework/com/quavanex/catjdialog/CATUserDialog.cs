// Stand-in for the dialog toolkit's CATUserDialog: a frame built from a dialog resource.
namespace com.quavanex.catjdialog
{
    public class CATUserDialog : CATFrame
    {
        private readonly string _resource;

        public CATUserDialog() { }
        public CATUserDialog(CATDialog parent, string name, string resource) : base(parent, name) { _resource = resource; }

        public virtual string getResource() { return _resource; }
    }
}
