namespace com.quavanex.PPRNUIQuery.persistency
{
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.PPRNBregistry.services.persistency.query;
    using java.util;
    using System;

    /// <summary>
    /// Represents a persistency query list table model.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/CATKeyTableModelCtxMenuEx;")]
    public class PPRPersistencyQueryTableModel: CATKeyTableModel, CATKeyTableModelCtxMenuEx
    {
        private const String COMPONENT_NAME = "PPRNUIQuery";

        /// <summary>Save status of a query created in this model</summary>
        private const int SAVESTATUS_CREATED = 1;

        /// <summary>Save status of an existing query updated in this model</summary>
        private const int SAVESTATUS_UPDATED = 2;

        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRPersistencyQueryTableModel");
        /// <summary>Store the table reference. </summary>
        private CATTable _table;

        /// <summary>Store adapter ID</summary>
        private String _adapter;

        /// <summary>Store query type</summary>
        private int _queryType;

        /// <summary>Model contextual menu</summary>
        private PPRPersistencyQueryTableModel.InternalMenuModel _menu;

        /// <summary> Queries created/Updated list</summary>
        private Vector _updatedQueryList;

        /// <summary> Queries deleted list</summary>
        private Vector _deletedList;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="table">The table reference.</param>
        public PPRPersistencyQueryTableModel(CATTable table)
        {
            _table = null;
            _adapter = null;
            _queryType = 1;
            _menu = null;
            _updatedQueryList = null;
            _deletedList = null;

            _table = table;
            _menu = new InternalMenuModel(this);
            _updatedQueryList = new Vector();
            _deletedList = new Vector();
        }

        /// <summary>
        /// Method to clear the model
        /// </summary>
        public virtual void clearModel()
        {
            // After this call the lists are null, so any later initModel, add or remove throws.
            // The model must not be reused.
            _updatedQueryList.removeAllElements();
            _updatedQueryList = null;

            _deletedList.removeAllElements();
            _deletedList = null;

            _menu = null;
        }

        /// <summary>
        /// Method to start the model
        /// </summary>
        /// <param name="adapterId">The adapter</param>
        /// <param name="queryType">The type of query</param>
        public virtual void initModel(String adapterId, int queryType)
        {
            // _trace is only declared here and not assigned in this class, so it must be set
            // before any traced method runs.
            _trace.traceText("PPRPersistencyQueryTableModel.initModel");
            _adapter = adapterId;
            _queryType = queryType;
            // Pending edits made for a previous adapter or type are discarded, never applied.
            _updatedQueryList.removeAllElements();
            _deletedList.removeAllElements();
        }

        /// <summary>
        /// Accesses a volatile property set in the session environment.
        /// </summary>
        /// <param name="iName">The Name of the property.</param>
        /// <param name="performRequest">if the property is not found, execute performRequest method </param>
        /// <returns>The value of the property or <B>null</B> if property not found.</returns>
        private Object getVolatileProperty(String iName, bool performRequest)
        {
            // Properties are scoped by the table path, so two tables sharing a session keep
            // separate query caches.
            Object result = _table.getSession().getVolatileProperty((_table.getPath() + "." + iName));

            // A missing property means the cache was never filled or was dropped by stop(). Only
            // callers passing true reload it from the server; getKeyIndex and stop pass false so
            // they never trigger a server request.
            if (result == null)
            {
                if (performRequest)
                {
                    this.performRequest();
                    result = _table.getSession().getVolatileProperty((_table.getPath() + "." + iName));
                }
            }

            return result;
        }

        /// <summary>
        /// Sets a volatile property in the session environment.
        /// </summary>
        /// <param name="iName">The Name of the property.</param>
        /// <param name="iValue">The new value or <B>null</B> to remove the property.</param>
        private void setVolatileProperty(String iName, Object iValue)
        {
            _table.getSession().setVolatileProperty((_table.getPath() + "." + iName), iValue);
        }

        /// <summary>
        /// Removes a volatile property in the session environment.
        /// </summary>
        /// <param name="iName">The Name of the property.</param>
        private void removeVolatileProperty(String iName)
        {
            _table.getSession().removeVolatileProperty((_table.getPath() + "." + iName));
        }

        /// <summary>
        /// Activate the table model.
        /// </summary>
        /// <param name="iSession">The contextual session.</param>
        public override void start(CATSession iSession)
        {
            _trace.traceText("PPRPersistencyQueryTableModel.start");
            base.start(iSession);
        }

        /// <summary>
        /// Retrieve all the query list.
        /// </summary>
        private void performRequest()
        {
            try
            {
                Vector ids = new Vector();
                Hashtable queries = new Hashtable();

                _trace.traceText("PPRPersistencyQueryTableModel.performRequest # _deletedList " + _deletedList.size());

                // request on the server
                Vector queryList = getPersistencyQueryManager().getPersistencyQueryListFor(_table.getSession(), _adapter, _queryType);

                // store query ids and populate the querie's cache
                PPRPersistencyQuery query = null;
                // Server queries whose id is in the pending-delete list are skipped, so a removal
                // shows at once even though nothing has been deleted on the server yet.
                for (Enumeration queryCursor = queryList.elements(); queryCursor.hasMoreElements(); )
                {
                    query = (PPRPersistencyQuery)queryCursor.nextElement();

                    if (_deletedList.contains(query.getId()))
                        _trace.traceText("PPRPersistencyQueryTableModel.performRequest _deletedList contains " + query.getId());
                    else
                    {
                        ids.addElement(query.getId());
                        queries.put(query.getId(), query);
                    }
                }

                // Pending local queries are laid over the server copies by id, so a renamed query
                // shows its new name before it is applied. Only created queries add a key, because
                // updated ones already got their key from the server list and would otherwise
                // appear twice.
                for (Enumeration uqCursor = _updatedQueryList.elements(); uqCursor.hasMoreElements(); )
                {
                    query = (PPRPersistencyQuery)uqCursor.nextElement();
                    queries.put(query.getId(), query);
                    if (query.getSaveStatus() == SAVESTATUS_CREATED)
                        ids.addElement(query.getId());
                }

                // Example: three server queries with one pending delete, plus one pending
                // creation, give four keys. Key order is server order, then creations in the order
                // they were added.
                String[] aIds = new String[ids.size()];
                ids.copyInto(aIds);
                // The id-to-query map is stored before the key array, so any key the table reads
                // already has an entry in the map.
                setVolatileProperty("QueryId2Query", queries);
                setVolatileProperty("QueryIds", aIds);
            }
            catch (com.quavanex.PPRNBbase.exception.CATPPRAccessError e)
            {
                com.quavanex.PPRNBbase.exception.CATPPRWidgetError error = new com.quavanex.PPRNBbase.exception.CATPPRWidgetError(e, COMPONENT_NAME, "persist_query_load_error");
                CATDocumentManager.getDocumentManager(_table).errorBox(error, COMPONENT_NAME, 2);
            }
        }

        /// <summary>
        /// Retieves the key index.
        /// </summary>
        /// <param name="iKey">The key.</param>
        /// <returns>The key index.</returns>
        public virtual int getKeyIndex(String iKey)
        {
            String[] keys = (String[])getVolatileProperty("QueryIds", false);
            if (iKey != null && keys != null)
            {
                for (int i = 0; i < keys.Length; i++)
                    if (iKey.Equals(keys[i]))
                        return i;
            }
            // A return of -1 means the key was not found, the key was null, or the cache has not
            // been loaded. This lookup never loads the cache.
            return -1;
        }

        /// <summary>
        /// Desactivate the table model.
        /// </summary>
        /// <param name="iSession">The contextual session.</param>
        public override void stop(CATSession iSession)
        {
            _trace.traceText("PPRPersistencyQueryTableModel.stop");
            base.stop(iSession);
            // The shared map is cleared before the properties are removed, so cached query objects
            // are released even if something else still holds the map.
            Hashtable queries = (Hashtable)getVolatileProperty("QueryId2Query", false);
            if (queries != null)
                queries.clear();

            removeVolatileProperty("QueryId2Query");
            removeVolatileProperty("QueryIds");
        }

        /// <summary>
        /// Gets the query manager object.
        /// </summary>
        /// <returns>The query manager instance, <b>null</b> if not found.</returns>
        public virtual PPRPersistencyQueryManager getPersistencyQueryManager()
        {
            PPRPersistencyQueryManager result = null;
            // The manager is looked up on every call. Callers in this class dereference the result
            // without a null check, so they need the server to be registered.
            PPRPersistencyQueryServer server = (PPRPersistencyQueryServer)CATServerManager.getServer(_table.getSession().getEnv(), "CATPPRPersistencyQuery");
            if (server != null)
                result = server.getPersistencyQueryManager();
            return result;
        }

        /// <summary>
        /// Set the selected query id.
        /// </summary>
        /// <param name="queryId">The query id to define as selected.</param>
        public virtual void setSelectedQueryId(String queryId)
        {
            // Selection is by key, and a single id replaces the whole current selection.
            String[] queryIds = new String[1];
            queryIds[0] = queryId;
            _table.setSelectedKeys(queryIds);
        }

        /// <summary>
        /// To be called after a new query creation.
        /// </summary>
        /// <param name="query">The created query.</param>
        public virtual void addQuery(PPRPersistencyQuery query)
        {
            // The query is only queued here. It reaches the server in applyChanges, and appears in
            // the table only after the cached keys are rebuilt.
            query.setSaveStatus(SAVESTATUS_CREATED);
            _updatedQueryList.addElement(query);
        }

        /// <summary>
        /// To be called when a query has been updated.
        /// </summary>
        /// <param name="queryId">The query Id.</param>
        /// <param name="newName">The new query Name.</param>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual void updateQuery(String queryId, String newName)
        {
            if (queryId != null)
            {
                // A query already pending is renamed in place. This keeps a single entry per id in
                // the updated list.
                PPRPersistencyQuery query = getUpdatedQuery(queryId);

                if (query == null)
                {
                    // The first rename of a server query fetches it and starts tracking it. If the
                    // manager returns null, the rename is silently ignored.
                    query = getPersistencyQueryManager().getPersistencyQuery(_table.getSession(), queryId);
                    if (query != null)
                        _updatedQueryList.addElement(query);
                }

                if (query != null)
                {
                    query.setQueryName(newName);
                    // A query created in this model keeps the created status through renames, so
                    // apply stores it instead of updating a query the server does not have.
                    if (query.getSaveStatus() != SAVESTATUS_CREATED)
                        query.setSaveStatus(SAVESTATUS_UPDATED);
                }
            }
        }

        /// <summary>
        /// Gets the updated query, if there is one.
        /// </summary>
        /// <param name="queryId">The query Id to look for in the updated list.</param>
        private PPRPersistencyQuery getUpdatedQuery(String queryId)
        {
            if (queryId != null)
            {
                PPRPersistencyQuery tmpQuery = null;
                for (Enumeration uqCursor = _updatedQueryList.elements(); uqCursor.hasMoreElements(); )
                {
                    tmpQuery = (PPRPersistencyQuery)uqCursor.nextElement();
                    if (queryId.Equals(tmpQuery.getId()))
                        return tmpQuery;
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves current selection.
        /// </summary>
        /// <returns>The selected row (key), null if none selected.</returns>
        private String getSelectedKey()
        {
            String[] selectedKeys = _table.getSelectedKeys();
            // When several rows are selected, only the first key is used.
            return ((selectedKeys != null) && (selectedKeys.Length > 0) ? selectedKeys[0] : null);
        }

        /// <summary>
        /// To be called when a query has been deleted.
        /// </summary>
        public virtual void removeSelectedQuery()
        {
            String queryIdToRemove = getSelectedKey();
            _trace.traceText("removeSelectedQuery selectedKey=" + queryIdToRemove);

            if (queryIdToRemove != null)
            {
                // Look for query in the updated list
                PPRPersistencyQuery query = getUpdatedQuery(queryIdToRemove);
                // A query created here and removed before apply never reached the server. Dropping
                // it from the updated list is enough, and its id is not queued for deletion.
                bool toBeCreated = false;
                if (query != null)
                {
                    _updatedQueryList.removeElement(query);
                    toBeCreated = (query.getSaveStatus() == SAVESTATUS_CREATED);
                }

                _trace.traceText("removeSelectedQuery toBeCreated=" + toBeCreated);

                // Delete possible created query or exisiting one
                if (!toBeCreated)
                    _deletedList.addElement(queryIdToRemove);

                // The selection is cleared because the removed key no longer exists once the cache
                // is rebuilt.
                _table.setSelectedKeys(new String[0]);
            }
        }

        /// <summary>
        /// Apply modification related to queries : new, removed and updated ones
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual void applyChanges()
        {
            // Stores and updates run before deletes. If the manager throws, the remaining entries
            // and both lists stay in place, so a later call resends the whole batch, including any
            // items already sent.
            PPRPersistencyQuery query;

            // Save updated queries
            for (Enumeration uqCursor = _updatedQueryList.elements(); uqCursor.hasMoreElements(); )
            {
                query = (PPRPersistencyQuery)uqCursor.nextElement();
                switch (query.getSaveStatus())
                {
                    case SAVESTATUS_CREATED:
                        getPersistencyQueryManager().store(query);
                        break;
                    case SAVESTATUS_UPDATED:
                        getPersistencyQueryManager().update(query);
                        break;
                }
            }

            // Both lists are emptied only after every call has succeeded.
            _updatedQueryList.removeAllElements();

            // Delete queries
            String queryIdToRemove = null;
            for (Enumeration dqCursor = _deletedList.elements(); dqCursor.hasMoreElements(); )
            {
                queryIdToRemove = (String)dqCursor.nextElement();
                getPersistencyQueryManager().delete(queryIdToRemove);
            }

            _deletedList.removeAllElements();
        }

        /// <summary>
        /// Gets the selected row object if single one selected.
        /// </summary>
        /// <returns>The selected query if single selection, <b>null</b> otherwise.</returns>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual PPRPersistencyQuery getSelectedQuery()
        {
            PPRPersistencyQuery query = null;
            String queryId = getSelectedKey();

            if (queryId != null)
            {
                // A pending local copy takes precedence over the server version, so edits show
                // unsaved renames.
                query = getUpdatedQuery(queryId);
                if (query == null)
                    query = getPersistencyQueryManager().getPersistencyQuery(_table.getSession(), queryId);
            }

            return query;
        }

        /// <summary>
        /// Gets the cell value at a specific row and column.
        /// </summary>
        /// <param name="iKey">The row identifier.</param>
        /// <param name="iColumn">The column index.</param>
        public override String getCell(String iKey, int iColumn)
        {
            String result = null;

            // Retrieve the queries
            Hashtable queries = (Hashtable)getVolatileProperty("QueryId2Query", true);
            PPRPersistencyQuery query = (PPRPersistencyQuery)queries.get(iKey);

            if (query != null)
            {
                switch (iColumn)
                {
                    case 0:           // Query's author
                        result = query.getUserName();
                        break;
                    case 1:           // Query's adapter
                        result = query.getAdapterId();
                        break;
                    case 2:           // Query's Name
                        result = query.getQueryName();
                        break;
                    // Builds a summary such as "Environment E Type T Context A;B : [x = 1] AND [y
                    // > 2]". Search types 2, 4 and 6 list the conditions, type 1 shows the raw
                    // search string, and any other type leaves the last part empty.
                    case 3:           // Define search
                        PPRCriteria criteria = query.getCriteria();
                        if (criteria != null)
                        {
                            String[] parameters = new String[4];
                            parameters[0] = criteria.getEnvironment();
                            parameters[1] = criteria.getTypeName();
                            java.lang.StringBuffer define = new java.lang.StringBuffer("");
                            for (int i = 0; i < criteria.getNumContexts(); i++)
                            {
                                if (i > 0)
                                    define.append(";");
                                define.append(criteria.getContextAt(i).getRootLabel());
                            }
                            parameters[2] = define.ToString();
                            define = new java.lang.StringBuffer("");
                            switch (criteria.getSearchType())
                            {
                                case 2:
                                case 4:
                                case 6:
                                    int nbConditions = criteria.getNumConditions();
                                    PPRCriteriaCondition cdt = null;
                                    // The NLS lookup falls back to the given pattern when no
                                    // translation exists. The same args array is reused on every
                                    // pass, since format reads it immediately.
                                    string cdtformat = _table.getNLS("CdtnValue", "[{0} {1} {2}]");
                                    String[] args = new String[3];
                                    for (int i = 0; i < nbConditions; i++)
                                    {
                                        if (i > 0)
                                            define.append(" " + criteria.getMultiOperator() + " ");
                                        cdt = criteria.getConditionAt(i);
                                        args[0] = cdt.getAttributeName();
                                        args[1] = cdt.getOperator();
                                        args[2] = cdt.getOperand();
                                        define.append(java.text.MessageFormat.format(cdtformat, args));
                                    }
                                    break;
                                case 1:
                                    define.append(criteria.getSearchString());
                                    break;
                            }
                            parameters[3] = define.ToString();
                            result = java.text.MessageFormat.format(_table.getNLS("QueryValue", "Environment {0} Type {1} Context {2} : {3}"), parameters);
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets keys count.
        /// </summary>
        public override int getKeyCount()
        {
            _trace.traceText("PPRPersistencyQueryTableModel.getKeyCount");
            String[] keys = (String[])getVolatileProperty("QueryIds", true);
            return (keys != null ? keys.Length : 0);
        }

        /// <summary>
        /// Retrieves keys (rows identifier), with an offset and an array of strings to store the result.
        /// </summary>
        /// <param name="iOffset">The offset.</param>
        /// <param name="oKeys">An array of strings in which the result is stored. The length of this array defines the number of keys that the method should retrieve.</param>
        public override void getKeys(int iOffset, String[] oKeys)
        {
            _trace.traceText("PPRPersistencyQueryTableModel.getKeys");
            String[] keys = (String[])getVolatileProperty("QueryIds", true);
            // oKeys.Length sets how many keys are copied. The offset plus that length must stay
            // within the cached array, or Array.Copy throws.
            if (keys != null)
                Array.Copy(keys, iOffset, oKeys, 0, oKeys.Length);
        }


        /// <summary>
        /// Gets the contextual popup menu model.
        /// </summary>
        /// <param name="iKey">the key of the row on wich the menu is requested.</param>
        /// <param name="iColumn">the column of the row.</param>
        /// <returns>The contextual menu model.</returns>
        public virtual CATMenuModel getContextualMenu(String iKey, int iColumn)
        {
            return _menu;
        }

        /// <summary>Gets the number of columns handled by this table model.</summary>
        /// <returns>The number of columns.</returns>
        public override int getColumnCount()
        {
            return 4; // Author, Adapter, Name and Criteria
        }

        /// <summary>
        /// Gets the column title.
        /// </summary>
        /// <param name="iColumn">The index of the column.</param>
        /// <returns>The title of the column.</returns>
        public override String getColumnTitle(int iColumn)
        {
            return _table.getNLS("ColumnTitle" + iColumn, "ColumnTitle" + iColumn);
        }

        /// <summary>
        /// Defines the contextual menu for the queries.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/CATMenuModel;")]
        [com.ms.vjsharp.cor.JavaFlags(33)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class InternalMenuModel: CATMenuModel
        {
            private PPRPersistencyQueryTableModel _model;

            public InternalMenuModel(PPRPersistencyQueryTableModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Gets the item icon.
            /// </summary>
            /// <param name="iCommandID">The command ID.</param>
            /// <param name="iContext">The context.</param>
            /// <returns>The id of the icon, or <B>null</B>.</returns>
            public virtual String getItemIcon(String iCommandID, Object iContext)
            {
                return null;
            }

            /// <summary>
            /// Gets the item label.
            /// </summary>
            /// <param name="iCommandID">The command ID.</param>
            /// <param name="iContext">The context.</param>
            /// <returns>The label.</returns>
            public virtual String getItemLabel(String iCommandID, Object iContext)
            {
                return _model._table.getNLS(iCommandID, iCommandID);
            }

            /// <summary>
            /// Gets the items.
            /// </summary>
            /// <param name="iCommandID">The command ID, null for root.</param>
            /// <param name="iContext">The context.</param>
            /// <returns>The item enumerator.</returns>
            public virtual Enumeration getItems(String iCommandID, Object iContext)
            {
                Vector commands = new Vector();
                // The Reset item is offered only when the menu is requested with the table itself
                // as context. Row contexts get Edit and Remove only.
                if (iContext is CATTable)
                {
                    commands.addElement("Edit");
                    commands.addElement("Remove");
                    commands.addElement("Reset");
                }
                else
                {
                    commands.addElement("Edit");
                    commands.addElement("Remove");
                }

                return commands.elements();
            }

            /// <summary>
            /// Defines if a command requires a check box.
            /// </summary>
            /// <param name="iCommandID">the command ID.</param>
            /// <param name="iContext">the context.</param>
            /// <returns><B>false</B>.</returns>
            public virtual bool isCheckBox(String iCommandID, Object iContext)
            {
                return false;
            }

            /// <summary>
            /// Gets the check box state.
            /// </summary>
            /// <param name="iCommandID">The command identifier.</param>
            /// <param name="iContext">The context.</param>
            /// <returns><B>false</B>.</returns>
            public virtual bool isChecked(String iCommandID, Object iContext)
            {
                return false;
            }

            /// <summary>
            /// Defines if the command is a sub menu.
            /// </summary>
            /// <param name="iCommandID">the command ID.</param>
            /// <param name="iContext">the context.</param>
            /// <returns><B>false</B>.</returns>
            public virtual bool isSubMenu(String iCommandID, Object iContext)
            {
                return false;
            }
        }
    }
}
