// Stand-in for the dialog toolkit's CATTextField: an editable text, optionally a password, optionally checked
// against a regular expression (setText refuses a text that does not match).
namespace com.quavanex.catjdialog
{
    public class CATTextField : CATDialog
    {
        private string _text = "", _tooltip, _format;
        private bool _password, _enabled = true;

        public CATTextField() { }
        public CATTextField(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setPassword(bool password) { _password = password; }
        public virtual bool isPassword() { return _password; }
        public virtual void setExpectedFormat(string regex) { _format = regex; }
        public virtual void setText(string text)
        {
            if (text != null && _format != null && !global::System.Text.RegularExpressions.Regex.IsMatch(text, _format)) return;
            _text = text;
        }
        public virtual string getText() { return _text; }

        /// <summary>The user types that text in place of the field's text (refused as setText refuses it).</summary>
        public virtual void type(string text) { setText(text); }
        public virtual void setTooltip(string tooltip) { _tooltip = tooltip; }
        public virtual void setEnable(bool enabled) { _enabled = enabled; }
        public virtual bool getEnable() { return _enabled; }
    }
}
