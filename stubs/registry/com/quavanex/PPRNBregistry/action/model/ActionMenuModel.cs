// Stand-in for the registry's ActionMenuModel: the menu (or toolbar) of the actions offered on the objects it is set
// on; the actions come from the ActionAdapterSessionIF adapters registered with it.
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.PPRNBregistry.action.model
{
    public class ActionMenuModel : CATMenuModel
    {
        private static readonly java.util.Vector _adapters = new java.util.Vector();
        private readonly CATDialog _widget;
        private readonly CATDialog _container;
        private readonly string _contextName;
        private CATSession _session;
        private PortalUID[] _uids;
        private bool _allInToolbar;

        public ActionMenuModel(CATDialog iWidget) : this(iWidget, null, null, 0) { }
        public ActionMenuModel(CATDialog iWidget, CATDialog iContainer) : this(iWidget, iContainer, null, 0) { }
        public ActionMenuModel(CATDialog iWidget, CATDialog iContainer, string iContextName, int iMode)
        {
            _widget = iWidget; _container = iContainer; _contextName = iContextName;
        }

        /// <summary>Registers an adapter whose actions the menus offer.</summary>
        public static void addActionAdapter(ActionAdapterSessionIF iAdapter) { _adapters.addElement(iAdapter); }

        public virtual void setObjectUID(PortalUID iUid) { setObjectUID(null, iUid); }
        public virtual void setObjectUID(CATSession iSession, PortalUID iUid) { setObjectUID(iSession, iUid == null ? null : new[] { iUid }); }
        public virtual void setObjectUID(CATSession iSession, PortalUID[] iUids) { _session = iSession; _uids = iUids; }
        public virtual PortalUID[] getObjectUIDs() { return _uids; }
        public virtual void showAllCommandsInToolbar(bool b) { _allInToolbar = b; }

        private java.util.Vector Reps()
        {
            java.util.Vector reps = new java.util.Vector();
            if (_uids == null) return reps;
            CATSession session = _session ?? (_widget != null ? _widget.getSession() : CATSession.getCurrentSession());
            object[] adapters = new object[_adapters.size()];
            _adapters.copyInto(adapters);
            foreach (ActionAdapterSessionIF a in adapters)
            {
                ActionRepSet set = a.getActionsOn(session, _uids);
                for (int i = 0; set != null && i < set.size(); i++) reps.addElement(set.getActionRep(i));
            }
            return reps;
        }

        private ActionRep Rep(string id)
        {
            java.util.Vector reps = Reps();
            for (int i = 0; i < reps.size(); i++)
                if (((ActionRep)reps.elementAt(i)).getId() == id) return (ActionRep)reps.elementAt(i);
            return null;
        }

        public virtual string getItemLabel(string iCommandID, object iContext) { ActionRep r = Rep(iCommandID); return r == null ? iCommandID : r.getLabel(); }
        public virtual java.util.Enumeration getItems(string iCommandID, object iContext)
        {
            java.util.Vector ids = new java.util.Vector();
            java.util.Vector reps = Reps();
            for (int i = 0; i < reps.size(); i++)
            {
                ActionRep r = (ActionRep)reps.elementAt(i);
                if (iContext is CATToolbar ? (_allInToolbar || r.isInToolBar()) : r.isInCtxMenu()) ids.addElement(r.getId());
            }
            return ids.elements();
        }
        public virtual string getItemIcon(string iCommandID, object iContext) { ActionRep r = Rep(iCommandID); return r == null ? null : r.getIcon(); }
        public virtual bool isCheckBox(string iCommandID, object iContext) { return false; }
        public virtual bool isChecked(string iCommandID, object iContext) { return false; }
        public virtual bool isSubMenu(string iCommandID, object iContext) { return false; }
    }
}
