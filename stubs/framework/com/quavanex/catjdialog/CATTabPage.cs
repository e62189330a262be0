// Stand-in for the dialog toolkit's CATTabPage: tabs (child frames) by name with their titles, the selected tab, and
// the texts of its dialog resource (the message catalog named after the dialog that holds it).
namespace com.quavanex.catjdialog
{
    public class CATTabPage : CATDialog
    {
        private readonly CATNotification _activated = new CATNotification();
        private readonly java.util.Hashtable _titles = new java.util.Hashtable();
        private string _selection;

        public CATTabPage(CATDialog parent, string name) : base(parent, name) { }

        public virtual void addTab(string name) { _tabs.addElement(name); if (_selection == null) _selection = name; }
        private readonly java.util.Vector _tabs = new java.util.Vector();

        /// <summary>The tab names, in order.</summary>
        public virtual java.util.Enumeration getTabs() { return _tabs.elements(); }
        public virtual int getTabCount() { return _tabs.size(); }
        public virtual string getTabAt(int index) { return (string)_tabs.elementAt(index); }

        /// <summary>Removes the tab and destroys its frame; the selection moves away from it.</summary>
        public virtual void removeAndDestroyTab(string name)
        {
            _tabs.removeElement(name);
            _titles.remove(name);
            CATDialog child = getChild(name);
            if (child != null) child.requestDestruction();
            if (name == _selection) _selection = null;
        }
        public virtual void setTabTitle(string name, string title) { _titles.put(name, title); }
        public virtual string getTabTitle(string name) { return (string)_titles.get(name); }
        public virtual void setSelection(string name) { _selection = name; }
        public virtual string getSelection() { return _selection; }
        public virtual CATNotification getTabActivatedNotification() { return _activated; }

        /// <summary>The user activates that tab.</summary>
        public virtual void activateTab(string name) { setSelection(name); sendNotification(_activated); }

        /// <summary>The text of key in the catalog of the dialog holding this page (its resource name), or the default.</summary>
        public override string getNLS(string key, string defaultValue)
        {
            CATDialog d = getParent();
            while (d != null && !(d is CATUserDialog)) d = d.getParent();
            string catalog = d == null ? null : ((CATUserDialog)d).getResource();
            com.quavanex.catjsystem.CATSession session = getSession();
            string text = session == null ? null : session.getMessageCatalog().get(catalog, key);
            return text ?? defaultValue;
        }
    }
}
