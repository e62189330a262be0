// Stand-in for the dialog toolkit's CATTextField: a one-line text entry, holding its text.
namespace com.quavanex.catjdialog
{
    public class CATTextField : CATDialog
    {
        private string _text = "";

        public CATTextField() { }
        public CATTextField(CATDialog parent, string name) : base(parent, name) { }

        public virtual string getText() { return _text; }
        public virtual void setText(string text) { _text = text ?? ""; }
    }
}
