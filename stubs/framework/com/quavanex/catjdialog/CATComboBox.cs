// Stand-in for the dialog toolkit's CATComboBox: a list of items and the selected one.
namespace com.quavanex.catjdialog
{
    public class CATComboBox : CATDialog
    {
        private string[] _items = new string[0];
        private int _selection = -1;
        private bool _enabled = true;

        public CATComboBox(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setItemList(string[] items) { _items = items ?? new string[0]; _selection = -1; }
        public virtual void setSelection(int index) { _selection = index >= 0 && index < _items.Length ? index : -1; }
        /// <summary>Selects the item with that text; an unknown text clears the selection.</summary>
        public virtual void setSelection(string item) { _selection = global::System.Array.IndexOf(_items, item); }
        public virtual string getSelection() { return _selection < 0 ? null : _items[_selection]; }
        public virtual void setEnable(bool enabled) { _enabled = enabled; }
        public virtual bool getEnable() { return _enabled; }
    }
}
