using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using System.ComponentModel;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNUIQuery.persistency;
using com.quavanex.PPRNUIQuery.list;
using System.Collections;
namespace com.quavanex.PPRNUIQuery.model.table
{
    /// <summary>
    /// PPR Query Settings Table Model. </summary>
    [JavaInterfaces("1;com/quavanex/catjdialog/CATKeyTableModelCtxMenuEx;")]
    public class PPRQueryDefTableModel : CATKeyTableModel, CATKeyTableModelCtxMenuEx
    {
        /// <summary>
        /// Component name handed to CATPPRWidgetError and errorBox so that error texts resolve
        /// against this component's resources.
        /// </summary>
        private const string COMPONENT_NAME = "PPRNUIQuery";
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryDefTableModel");
        private CATTable _table = null; // The fake table that provides us with 1 column and lines
        private ActionMenuModel _menu = null; // Our context sensitive menu
        private InternalToolbarMenuModel _toolbarMenu = null; // Menu for the toolbar
        /// <summary>
        /// Constructor. </summary>
        /// <param name="table"> The fake table that provides us with 1 column and lines </param>
        /// <param name="parent"> The parent dialog, must implement PPRWidgetDialogIF </param>
        public PPRQueryDefTableModel(CATTable table, PPRWidgetDialog parent)
        {
            _table = table;
            // The context menu is built once here and reused on every right-click.
            // getContextualMenu only swaps the object UIDs it acts on.
            _menu = new ActionMenuModel(_table, parent, "PPRNUIQueryList", 1);
            _toolbarMenu = new InternalToolbarMenuModel(this);
        }

        /// <summary>
        /// Method to call in order to clear the model </summary>
        public virtual void  clearModel()
        {
            // Dropping the session's find-in list means a later panel in the same session starts
            // without the queries added here.
            PPRQueryListUserAnswer.removeFindInQueryIdList(_table.getSession());
            // Clear the context sensitive menu
            _menu = null;
            // Clear the toolbar menu
            _toolbarMenu = null;
        }
        /// <summary>
        /// Get a Volatile Property. The properties are set thanks to the performRequest method, called when no property is found.
        /// <para> It is used to optimize things like getImage, getType, getCell, getKeys, getKeyCount,... </para>
        /// </summary>
        /// <param name="iName"> is the property name </param>
        /// <param name="performRequest"> true to perform request </param>
        /// <returns> property </returns>
        private System.Object getVolatileProperty(System.String iName, bool performRequest)
        {
            // Keys are prefixed with the table path, so two tables sharing one session keep
            // separate caches. Example: path "A" and name "QueryIds" give the key "A.QueryIds".
            System.Object property = _table.getSession().getVolatileProperty(_table.getPath() + "." + iName);
            if (property == null)
            {
                // With performRequest false, a missing property stays null. stop() relies on this
                // so that tearing down never reloads from persistence.
                if (performRequest)
                {
                    this.performRequest();
                    // The property is read again after the reload. It can still be null if
                    // performRequest did not store it, so callers must allow for null.
                    property = _table.getSession().getVolatileProperty(_table.getPath() + "." + iName);
                }
            }
            return property;
        }
        /// <summary>
        /// Set a Volatile Property. </summary>
        /// <param name="iName"> is the property name </param>
        /// <param name="iValue"> is the value </param>
        private void  setVolatileProperty(System.String iName, System.Object iValue)
        {
            _table.getSession().setVolatileProperty(_table.getPath() + "." + iName, iValue);
        }
        /// <summary>
        /// Remove a Volatile Property. </summary>
        /// <param name="iName"> is the property name </param>
        private void  removeVolatileProperty(System.String iName)
        {
            _table.getSession().removeVolatileProperty(_table.getPath() + "." + iName);
        }
        /// <summary>
        /// Perform the request in the persistence, to refresh volatile properties. </summary>
        private void  performRequest()
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryDefTableModel.performRequest");
            // idList keeps display order and idToQuery gives lookup by key. Both are filled
            // together by addQuery, so every listed key has an entry.
            java.util.Vector idList = new java.util.Vector();
            java.util.Hashtable idToQuery = new java.util.Hashtable();
            // Load from the query settings group
			PPRSettingQueryGroup group;
            // Each of the three sources has its own try block. If one fails, an error box is shown
            // and the rows already gathered from the other sources are still published.
            try
            {
                // Predefined and user-setting queries come first, so they head the list, ahead of
                // persistence and find-in queries.
                group = PPRSettingQueryGroup.loadQueryGroup(_table.getSession(), "QuerySettings");
                if (group != null)
                {
                    java.util.Enumeration eq = group.getQueries().elements();
                    while (eq.hasMoreElements())
                        addQuery((PPRSettingQuery) eq.nextElement(), idList, idToQuery);
                }
            }
            catch (CATPPRAccessError caex)
            {
                CATPPRWidgetError we = new CATPPRWidgetError(caex, COMPONENT_NAME, "load_query_error");
                CATDocumentManager.getDocumentManager(_table).errorBox(we, COMPONENT_NAME, 2);
            }
            // Load from PPR persistence
            try
            {
                // Queries from PPR persistence are converted to PPRSettingQuery here so every row
                // shares one type for getCell and getImage.
                java.util.Vector persistencyQueryList = getPersistencyQueryManager().getPersistencyQueryListFor(_table.getSession(), true);
                java.util.Enumeration eq = persistencyQueryList.elements();
                while (eq.hasMoreElements())
                    addQuery(PPRSettingQuery.buildPPRSettingQuery((PPRPersistencyQuery) eq.nextElement()), idList, idToQuery);
            }
            catch (CATPPRAccessError caex)
            {
                CATPPRWidgetError we = new CATPPRWidgetError(caex, COMPONENT_NAME, "load_query_error");
                CATDocumentManager.getDocumentManager(_table).errorBox(we, COMPONENT_NAME, 2);
            }
            // Load from PPRNUIQuery.FindInList
            PortalUID uid = null;
            try
            {
                // The find-in list is only a list of UIDs in the session. Each UID is resolved
                // here to a full setting query.
                java.util.Vector findInQueryIdList = PPRQueryListUserAnswer.getFindInQueryIdList(_table.getSession());
                java.util.Enumeration enumFindInQueryIdList = findInQueryIdList.elements();
                while (enumFindInQueryIdList.hasMoreElements())
                {
                    // uid is kept outside the loop so the catch block can name the query that
                    // failed to open.
                    uid = (PortalUID)enumFindInQueryIdList.nextElement();
                    addQuery(PPRSettingQuery.getSettingQuery(_table.getSession(), uid), idList, idToQuery);
                }
            }
            catch (CATPPRAccessError caex)
            {
                CATPPRWidgetError we = new CATPPRWidgetError(caex, COMPONENT_NAME, "open_query_error");
                we.setParameter(1, uid.ToString());
                CATDocumentManager.getDocumentManager(_table).errorBox(we, COMPONENT_NAME, 2);
            }
            // Vector contents are copied into a String array because getKeys and getKeyCount read
            // the keys as a String[].
            System.Int32 stringArraySize = idList.size();
            System.String[] tmp = new System.String[stringArraySize];
            idList.copyInto(tmp);

            // Set volatile properties
            setVolatileProperty("QueryId2Query", idToQuery);
            // Both caches are written only after all loading has finished, so readers never see a
            // half-built list.
            setVolatileProperty("QueryIds", tmp);
        }
        /// <summary>
        /// Add a query to the model </summary>
        /// <param name="query"> the query to add </param>
        /// <param name="queryIdList"> the query names for all queries </param>
        /// <param name="queryId2Query"> get the query from the ID </param>
        private void  addQuery(PPRSettingQuery query, java.util.Vector queryIdList, java.util.Hashtable queryId2Query)
        {
            // The key is the UID string. A query listed by two sources adds its key twice, and the
            // later entry overwrites the earlier one in the map.
            PortalUID uid = query.getPortalUid();
            System.String queryId = uid.ToString();
            queryIdList.addElement(queryId);
            queryId2Query.put(queryId, query);
        }
        /// <summary>
        /// This CATKeyTableModel is an object shared in CATTable. It is not managed by CATTable.
        /// <para>
        /// So its references and variables can not be dispossed at any time. Only the stop method permit
        /// to manage this object efficiently.
        /// </para>
        /// </summary>
        /// <param name="iSession"> Current session </param>
        public override void stop(CATSession iSession)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryDefTableModel.stop");
            // The base class is stopped first, then the cached properties are released. The cache
            // is read with performRequest false so shutdown does not trigger a reload.
            base.stop(iSession);
            java.util.Hashtable queryId2Query = (java.util.Hashtable) getVolatileProperty("QueryId2Query", false);
            if (queryId2Query != null)
                queryId2Query.clear();
            removeVolatileProperty("QueryId2Query");
            removeVolatileProperty("QueryIds");
        }
        /// <summary>
        /// Returns the item identifiers of the table. The table will call getCell for those
        /// identifiers to build the data model of the table. iOffset specifies the index of the
        /// first identifier to return. oKeys.length specifies the expected number of keys.
        /// </summary>
        /// <param name="iOffset"> Offset of the key to begin with </param>
        /// <param name="oKeys"> Array of requested item identifiers </param>
        public override void  getKeys(int iOffset, System.String[] oKeys)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryDefTableModel.getKeys");
            // The first call after the cache is cleared triggers a full reload from all three
            // sources.
            System.String[] tmp = (System.String[]) getVolatileProperty("QueryIds", true);
            if (tmp != null)
                java.lang.System.arraycopy(tmp, iOffset, oKeys, 0, oKeys.Length);
        }

        /// <summary>
        /// Returns the number of keys available in the table. </summary>
        /// <returns> Total number of keys </returns>
        public override int getKeyCount()
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryDefTableModel.getKeyCount");
            System.String[] tmp = (System.String[]) getVolatileProperty("QueryIds", true);
            // Returns 0 when there is no cached list, so the table shows an empty list.
            return (tmp != null) ? tmp.Length : 0;
        }
        /// <summary>
        /// Get the persistencyQueryManager attached to the session </summary>
        /// <returns> persistencyQueryManager </returns>
        public virtual PPRPersistencyQueryManager getPersistencyQueryManager()
        {
            return PPRSettingQuery.getPersistencyQueryManager(_table.getSession());
        }
        /// <summary>
        /// Set the queryid as the selected one. </summary>
        /// <param name="queryId"> queryid </param>
        public virtual void  setSelectedQueryId(PortalUID queryId)
        {
            System.String[] selkeys;
            System.Int32 stringArraySize = 1;
            System.String[] tmp = new System.String[stringArraySize];
            // Selection is by key string, which must match the UID.ToString() form used in
            // addQuery.
            tmp[0] = queryId.ToString();
            selkeys = tmp;
            _table.setSelectedKeys(selkeys);
        }
        /// <summary>
        /// Get the selected queryId value. </summary>
        /// <returns> selected query id value or null if no query Id is selected </returns>
        public virtual PortalUID getSelectedQueryId()
        {
            PortalUID queryIdInstance = null;
            System.String queryId = getSelectedKey();
            if (queryId != null)
                queryIdInstance = PortalUIDServices.convertToUID(queryId);
            return queryIdInstance;
        }
        /// <summary>
        /// Get the selected queryId string. </summary>
        /// <returns> selected queryid string or null if no queryid is selected </returns>
        private System.String getSelectedKey()
        {
            System.String[] selkeys = _table.getSelectedKeys();
            // Only the first selected key counts, so multi-selection acts on one query.
            if (selkeys != null && selkeys.Length > 0)
                return selkeys[0];
            return null;
        }
        /// <summary>
        /// Add a query to the FindInQueryIdList that is stored in the session </summary>
        /// <param name="portalUid"> query to add </param>
        public virtual void  addFindInQuery(PortalUID portalUid)
        {
            PPRQueryListUserAnswer.addFindInQuery(_table.getSession(), portalUid);
        }
        /// <summary>
        /// Remove a query to the FindInQueryIdList that is stored in the session </summary>
        /// <param name="portalUid"> query to remove </param>
        public virtual void  removeFindInQuery(PortalUID portalUid)
        {
            PPRQueryListUserAnswer.removeFindInQuery(_table.getSession(), portalUid);
        }

        // Interface CATKeyTableModelCtxMenuEx

        /// <summary>
        /// Return the context menu. </summary>
        /// <param name="iKey"> key for requested item </param>
        /// <param name="iColumn"> Column index of requested cell </param>
        /// <returns> CATMenuModel </returns>
        public virtual CATMenuModel getContextualMenu(System.String iKey, int iColumn)
        {
            PortalUID uid = getSelectedQueryId();
            // With no selection the menu gets an empty UID array, so actions run against no
            // object.
            if (uid == null)
            {
                System.Int32 stringArraySize = 0;
                PortalUID[] tmp = new PortalUID[stringArraySize];
                _menu.setObjectUID(_table.getSession(), tmp);
            }
            else
            {
                System.Int32 stringArraySize = 1;
                PortalUID[] tmp = new PortalUID[stringArraySize];
                tmp[0] = uid;
                _menu.setObjectUID(_table.getSession(), tmp);
            }
            return _menu;
        }
        /// <summary>
        /// Return the ToolBar Menu. </summary>
        /// <returns> CATMenuModel </returns>
        public virtual CATMenuModel getToolbarMenu()
        {
            return _toolbarMenu;
        }
        /// <summary>
        /// Return the image. </summary>
        /// <param name="iKey"> Key for requested item </param>
        /// <param name="iColumn"> Column index of requested item </param>
        /// <returns> image or null. If image equals null, no image is displayed. Return 0 for an empty string </returns>
        public override System.String getImage(System.String iKey, int iColumn)
        {
            // Any type other than 1 or 2 gets the favorite icon, including find-in queries.
            System.String image = "FavoriteQuery.gif";
            switch (PPRSettingQuery.getSettingQueryTypeFromPortalUID(PortalUIDServices.convertToUID(iKey)))
            {
                case 1:
                    image = "PredefinedQuery.gif";
                    break;
                case 2:
                    image = "SaveQuery.gif";
                    break;
            }
            return image;
        }
        /// <summary>
        /// Return the type of each cell's content. </summary>
        /// <param name="iKey"> Key for requested item </param>
        /// <param name="iColumn"> Column index of requested item </param>
        /// <returns> table cell type </returns>
        public override int getType(System.String iKey, int iColumn)
        {
            // Constant cell type for the single column this model exposes.
            return 1;
        }
        /// <summary>
        /// Return the title for the specified column element. </summary>
        /// <param name="iKey"> index of requested item </param>
        /// <param name="iColumn"> Column index of requested item </param>
        /// <returns> Content </returns>
        public override System.String getCell(System.String iKey, int iColumn)
        {
            System.String result = null;
            java.util.Hashtable queryId2Query = (java.util.Hashtable)getVolatileProperty("QueryId2Query", true);
            // getVolatileProperty can return null, and this line assumes the map exists. An
            // unknown key gives a null title.
            PPRSettingQuery query = (PPRSettingQuery)queryId2Query.get(iKey);
            if (query != null)
                result = query.getTag();
            return result;
        }
        /// <summary>
        /// Return the number of columns in the table. The type of the cells in the columns can
        /// be retrieved by getType() method.
        /// </summary>
        /// <returns> The total number of columns in the table </returns>
        public override int getColumnCount()
        {
            return 1;
        }
        /// <summary>
        /// Allows the model to provide dynamic title for the column. </summary>
        /// <param name="iColumn"> The column index of the table that needs a title </param>
        /// <returns> The title for this column </returns>
        public override System.String getColumnTitle(int iColumn)
        {
            // The NLS key also serves as its own default. Example: column 0 looks up
            // "ColumnTitle0".
            return _table.getNLS("ColumnTitle" + iColumn, "ColumnTitle" + iColumn);
        }

        /// <summary>
        /// InternalToolbarMenuModel class. 
        /// </summary>
        [JavaFlags(33)]
        [InnerAttribute()]
        [JavaInterfaces("1;com/quavanex/catjdialog/CATMenuModel;")]
        public class InternalToolbarMenuModel : CATMenuModel
        {
            /// <summary>
            /// Get the label represented by the item identifier. 
            /// </summary>
            /// <param name="iCommandID"> item identifier. </param>
            /// <param name="iContext"> application dependant context. </param>
            /// <returns> the label for this item identifier. </returns>
            public virtual System.String getItemLabel(System.String iCommandID, System.Object iContext)
            {
                // The command ID is the NLS key and also the fallback label.
                return c._table.getNLS(iCommandID, iCommandID);
            }
            /// <summary>
            /// Get the list of item identifier. 
            /// </summary>
            /// <param name="iCommandID"> command identifier, may be null. </param>
            /// <param name="iContext"> application dependant context. </param>
            /// <returns> the enumeration of the item identifiers. </returns>
            public virtual java.util.Enumeration getItems(System.String iCommandID, System.Object iContext)
            {
                java.util.Vector commands = new java.util.Vector();
                // These command IDs must match the strings tested in
                // PPRQueryListController.onToolbarCommand.
                commands.addElement("EditList");
                commands.addElement("Reload");
                return commands.elements();
            }
            /// <summary>
            /// Get the icon associated to the item identifier. 
            /// </summary>
            /// <param name="iCommandID"> item identifier. </param>
            /// <param name="iContext"> application dependant context. </param>
            /// <returns> the icon for this item identifier, or <code>null</code>. </returns>
            public virtual System.String getItemIcon(System.String iCommandID, System.Object iContext)
            {
                return null;
            }
            /// <summary>
            /// Returns true if it is checkbox. 
            /// </summary>
            /// <param name="itemID"> item identifier. </param>
            /// <param name="context"> application dependant context. </param>
            /// <returns> true if this item id is a checkbox. </returns>
            public virtual bool isCheckBox(System.String arg0, System.Object arg1)
            {
                return false;
            }
            /// <summary>
            /// Returns true if the item is checked. 
            /// </summary>
            /// <param name="itemID"> item identifier. </param>
            /// <param name="context"> application dependant context. </param>
            /// <returns> true if this item id is checked. </returns>
            public virtual bool isChecked(System.String arg0, System.Object arg1)
            {
                return false;
            }
            /// <summary>
            /// Sub-menu management. 
            /// </summary>
            /// <param name="itemID"> item identifier. </param>
            /// <param name="context"> application dependant context. </param>
            /// <returns> true if this item can have a sub-menu. </returns>
            public virtual bool isSubMenu(System.String arg0, System.Object arg1)
            {
                return false;
            }

            /// <summary>
            /// InnerConstructor. 
            /// </summary>
            public InternalToolbarMenuModel(PPRQueryDefTableModel e)
            {
                // Keeps the outer model so labels can be read through its table.
                c = e;
                if ((object)(e) == null)
                    ObjectImpl.getClass(e);
            }

            /// <summary>
            /// InnerField. 
            /// </summary>
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
            private PPRQueryDefTableModel c;
        }

    }
}
