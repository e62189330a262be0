/*
 * Offers a "Remove" action for a selection of portal objects, but only when every selected object
 * is a find-in query of the query adapter. Each action's label comes from the session's message
 * catalog, with a fixed English fallback. The trace defined here is also used by
 * PPRQueryListActionController.
 */
namespace com.quavanex.PPRNUIQuery.list.adapter {
    using java.lang;
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.PPRNBregistry.action.interfaces;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.PPRNBbase.uid;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;


    [JavaInterfaces("1;com/quavanex/PPRNBregistry/action/interfaces/ActionAdapterSessionIF;")]
    public class PPRQueryListActionAdapter : ActionAdapterSessionIF {
        /// <summary>
        /// Shared trace, also written by PPRQueryListActionController when a remove request fails.
        /// </summary>
        public static readonly CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryListActionAdapter");
        /// <summary>
        /// Any non-matching UID clears the action and blocks it for the rest of the loop, so the
        /// action is kept only if all UIDs match. For example, [FindIn, FindIn] gives Remove, while
        /// [FindIn, other, FindIn] gives an empty set. Null or empty input also gives an empty set.
        /// </summary>
        public virtual ActionRepSet getActionsOn(CATSession iSession, PortalUID[] uids) {
            PPRQueryListActionAdapter self = this;
            ActionRepSet actions = new ActionRepSet();
            if (_trace.isTracing(1)) _trace.traceText("PPRQueryListActionAdapter getActionsOn");
            if (uids != null) {
                ActionRep removeAction = null;
                bool allFindIn = true;
                for (int index = 0; index < uids.Length; index++) if (StringImpl.equals("QueryAdapter", uids[index].getAdapter()) && StringImpl.equals("QUERYFindIn", uids[index].getType())) {
                            if (removeAction == null) {
                                // The action is built at most once, on the first matching UID.
                                if (allFindIn) removeAction = self.getRemoveFindInQueryAction(iSession);
                            }
                        }
                else {
                    allFindIn = false;
                    removeAction = null;
                }
                if (removeAction != null) actions.addActionRep(removeAction);
            }
            return actions;
        }
        /// <summary>
        /// Toolbar-only action whose catalog label falls back to "EditList" when the session or
        /// entry is missing.
        /// </summary>
        private ActionRep getEditListToolbarAction(CATSession iSession) {
            CATMessageCatalog catalog = iSession != null ? iSession.getMessageCatalog() : null;
            string label = catalog != null ? catalog.get("PPRQueryList", "TableQueryDef.EditList") : null;
            if (label == null) label = "EditList";
            ActionRep action = new ActionRep("PPRQueryListEdit", label, "", "", true);
            action.setInCtxMenu(false);
            action.setInToolBar(true);
            return action;
        }
        /// <summary>
        /// Toolbar-only action like the edit one, with a fallback label of "Reload".
        /// </summary>
        private ActionRep getReloadToolbarAction(CATSession iSession) {
            CATMessageCatalog catalog = iSession != null ? iSession.getMessageCatalog() : null;
            string label = catalog != null ? catalog.get("PPRQueryList", "TableQueryDef.Reload") : null;
            if (label == null) label = "Reload";
            ActionRep action = new ActionRep("PPRQueryListReload", label, "", "", true);
            action.setInCtxMenu(false);
            action.setInToolBar(true);
            return action;
        }
        /// <summary>
        /// Its ID, "PPRQueryListRemove", is the one PPRQueryListActionController answers. Context
        /// menu and toolbar flags keep ActionRep's defaults.
        /// </summary>
        private ActionRep getRemoveFindInQueryAction(CATSession iSession) {
            CATMessageCatalog catalog = iSession != null ? iSession.getMessageCatalog() : null;
            string label = catalog != null ? catalog.get("PPRQueryList", "TableQueryDef.Remove") : null;
            if (label == null) label = "Remove";
            return new ActionRep("PPRQueryListRemove", label, "", "Remove", true);
        }
        public PPRQueryListActionAdapter() {
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => ObjectImpl.jloToString(this);
    }
}
