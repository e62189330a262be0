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
        /// <summary>Adds an item at the end of the list.</summary>
        public virtual void addItem(string item) { string[] a = new string[_items.Length + 1]; _items.CopyTo(a, 0); a[_items.Length] = item; _items = a; }
        /// <summary>Whether the user may type a value that is not in the list.</summary>
        public virtual void setEditable(bool editable) { _editable = editable; }
        public virtual bool isEditable() { return _editable; }
        private bool _editable;
        public virtual bool getEnable() { return _enabled; }

        /// <summary>The notification sent when the user chooses an item.</summary>
        public virtual CATNotification getSelectNotification() { return _select; }
        private readonly CATNotification _select = new CATNotification();

        /// <summary>The user chooses that item (or types it into an editable combo).</summary>
        public virtual void choose(string item)
        {
            setSelection(item);
            if (_selection < 0 && _editable) { addItem(item); setSelection(item); }
            sendNotification(_select);
        }

        /// <summary>The items, in order.</summary>
        public virtual string[] getItemList() { return _items; }
    }
}
