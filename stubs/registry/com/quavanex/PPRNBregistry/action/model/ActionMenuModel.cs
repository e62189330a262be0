// Stand-in for the registry's ActionMenuModel: the menu (or toolbar) of the actions offered on the objects it is set
// on; the actions come from the adapters registered with it and those of <CATInstallPath>/resources/pprregistry/
// actions.xml (<Action Adapter="class" Controller="class"/>, session or context kinds), and the actions that the
// widgets it names (<Widget Dialog="name"/>) declare for the objects' types (getSupportedActions, and those for the
// objects, getSupportedActions(uids): "ALL" or the type).
// A widget's action chosen opens the widget in the session (or shows it) and calls its method by name with the object.
// A command chosen in its widget's menu asks the controller paired with the adapter that offered it, and carries out
// the ActionCtrl: type 2 opens the dialog named by its target with the parameters (joined by '/') or the object as
// document, type 3 sends the notification class named by its target, made with (widget, parameters), on the
// session's hookup.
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
        private static readonly java.util.Hashtable _controllers = new java.util.Hashtable();
        private static readonly java.util.Vector _registries = new java.util.Vector();
        private static readonly java.util.Vector _widgetDialogs = new java.util.Vector();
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
            if (iWidget != null) iWidget.addCallback(iWidget.getMenuNotification(), this, "onCommand", null);
        }

        /// <summary>Reads the action registry found in the session's install path, once.</summary>
        private static void LoadRegistry(CATSession session)
        {
            string path = session == null ? null : session.getEnv().getValue("CATInstallPath", null);
            lock (_registries)
            {
                java.io.File file = CATUtilities.searchFile(path, "resources/pprregistry/actions.xml");
                if (file == null || _registries.contains(file.getPath())) return;
                _registries.addElement(file.getPath());
                global::System.Xml.XmlDocument doc = new global::System.Xml.XmlDocument();
                doc.Load(file.getPath());
                foreach (global::System.Xml.XmlElement e in doc.GetElementsByTagName("Widget")) _widgetDialogs.addElement(e.GetAttribute("Dialog"));
                foreach (global::System.Xml.XmlElement e in doc.GetElementsByTagName("Action"))
                {
                    object adapter = java.lang.Class.forName(e.GetAttribute("Adapter")).newInstance();
                    _adapters.addElement(adapter);
                    _controllers.put(adapter, java.lang.Class.forName(e.GetAttribute("Controller")).newInstance());
                }
            }
        }

        private sealed class Container : dialog.interfaces.PPRWidgetDialogContextIF
        {
            private readonly string _name;
            public Container(string name) { _name = name; }
            public string getWidgetName() { return _name; }
        }

        /// <summary>Where the actions are asked from: the portal and the widget holding the menu.</summary>
        private PPRActionContext Context()
        {
            CATDialog c = _container ?? _widget;
            string name = c is dialog.PPRWidgetDialog w ? w.getCtrlName() : c?.getName();
            return new PPRActionContext(_contextName, name == null ? null : new Container(name));
        }

        private CATSession Session() { return _session ?? (_widget != null ? _widget.getSession() : CATSession.getCurrentSession()); }

        private ActionRepSet ActionsOf(object adapter, CATSession session)
        {
            return adapter is ActionAdapterSessionIF s ? s.getActionsOn(session, _uids) : ((ActionAdapterContextIF)adapter).getActionsOn(Context(), _uids);
        }

        /// <summary>The session's widget of that dialog: the open one (a top dialog, or one held in an open dialog), else
        /// one opened hidden.</summary>
        private static dialog.PPRWidgetDialog Widget(CATSession session, string dialogName)
        {
            CATFrame root = CATDocumentManager.getDocumentManager(session).getRootFrame();
            CATDialog w = root.getChild(dialogName) ?? Find(root, dialogName);
            if (w == null) (w = CATDialogBuilder.make(root, dialogName, dialogName)).setVisibility(false);
            return w as dialog.PPRWidgetDialog;
        }

        /// <summary>The dialog made from that description under iParent, or null.</summary>
        private static CATDialog Find(CATDialog iParent, string dialogName)
        {
            for (java.util.Enumeration e = iParent.getChildren(); e.hasMoreElements(); )
            {
                CATDialog child = (CATDialog)e.nextElement();
                CATDialog found = child is CATUserDialog u && u.getResource() == dialogName ? child : Find(child, dialogName);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The registered widgets' actions for the objects, each with its widget.</summary>
        private java.util.Vector WidgetActions(CATSession session)
        {
            java.util.Vector found = new java.util.Vector();
            for (int w = 0; _uids != null && w < _widgetDialogs.size(); w++)
            {
                dialog.PPRWidgetDialog widget = Widget(session, (string)_widgetDialogs.elementAt(w));
                java.util.Vector actions = new java.util.Vector();
                foreach (ActionDescription[] some in widget == null ? new ActionDescription[0][] : new[] { widget.getSupportedActions(), widget.getSupportedActions(_uids) })
                    for (int i = 0; some != null && i < some.Length; i++) actions.addElement(some[i]);
                for (int i = 0; i < actions.size(); i++)
                {
                    ActionDescriptionImpl a = (ActionDescriptionImpl)actions.elementAt(i);
                    string[] types = a.getObjectTypes();
                    bool applies = types == null;
                    for (int t = 0; types != null && t < types.Length; t++)
                        applies |= types[t] == "ALL" || string.Equals(types[t], _uids[0].getType(), global::System.StringComparison.OrdinalIgnoreCase);
                    if (applies) found.addElement(new object[] { new ActionRep(a.getKitId(), a.getLabel(), "", "", true), widget, a });
                }
            }
            return found;
        }

        /// <summary>Runs the command chosen in the widget's menu (a CATMenuNotification).</summary>
        public virtual void onCommand(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            string id = ((CATMenuNotification)iNotification).getCommand();
            CATSession session = Session();
            LoadRegistry(session);
            java.util.Vector widgetActions = WidgetActions(session);
            for (int i = 0; i < widgetActions.size(); i++)
            {
                object[] found = (object[])widgetActions.elementAt(i);
                if (((ActionRep)found[0]).getId() != id) continue;
                dialog.PPRWidgetDialog widget = (dialog.PPRWidgetDialog)found[1];
                ActionDescriptionImpl a = (ActionDescriptionImpl)found[2];
                widget.setVisibility(true);
                widget.GetType().GetMethod(a.getMethodActionName(), new[] { a.getInputType() == 2 ? typeof(PortalUID) : typeof(PortalUID[]) })
                    .Invoke(widget, new object[] { a.getInputType() == 2 ? (object)_uids[0] : _uids });
                return;
            }
            object[] adapters = new object[_adapters.size()];
            _adapters.copyInto(adapters);
            foreach (object a in adapters)
            {
                ActionRepSet set = _uids == null ? null : ActionsOf(a, session);
                object controller = _controllers.get(a);
                bool offered = false;
                for (int i = 0; set != null && i < set.size(); i++) offered |= set.getActionRep(i).getId() == id;
                if (!offered || controller == null) continue;
                ActionCtrl ctrl = (ActionCtrl)(controller is ActionControllerSessionIF cs
                    ? cs.getActionController(session, _contextName, id, _uids)
                    : ((ActionControllerContextIF)controller).getActionController(Context(), id, _uids));
                if (ctrl == null) continue;
                if (ctrl.getType() == 2)
                    CATDocumentManager.getDocumentManager(session).stack(ctrl.getTarget(),
                        ctrl.getParameters() != null ? string.Join("/", ctrl.getParameters()) : _uids[0].ToString());
                else if (ctrl.getType() == 3)
                    CATHookup.getHookup(session).sendNotification((CATNotification)global::System.Activator.CreateInstance(
                        java.lang.Class.forName(ctrl.getTarget()).ToType(), _widget, ctrl.getParameters()));
                return;
            }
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
            CATSession session = Session();
            LoadRegistry(session);
            object[] adapters = new object[_adapters.size()];
            _adapters.copyInto(adapters);
            foreach (object a in adapters)
            {
                ActionRepSet set = ActionsOf(a, session);
                for (int i = 0; set != null && i < set.size(); i++) reps.addElement(set.getActionRep(i));
            }
            java.util.Vector widgetActions = WidgetActions(session);
            for (int i = 0; i < widgetActions.size(); i++) reps.addElement(((object[])widgetActions.elementAt(i))[0]);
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
