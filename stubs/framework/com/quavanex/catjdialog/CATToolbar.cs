// Stand-in for the dialog toolkit's CATToolbar: a row of commands taken from a menu model.
namespace com.quavanex.catjdialog
{
    public class CATToolbar : CATDialog
    {
        private CATMenuModel _model;
        private int _layout;

        public CATToolbar(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setLayout(int layout) { _layout = layout; }
        public virtual void setModel(CATMenuModel model) { _model = model; }
        public virtual CATMenuModel getModel() { return _model; }
    }
}
