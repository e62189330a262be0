using java.lang;
namespace com.quavanex.PPRNUIQuery.tabs
{
    using System;

    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.pprgenericws;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBbase.query;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.PPRNBregistry.action.interfaces;
    using com.quavanex.PPRNBregistry.dialog;
    using com.quavanex.PPRNBregistry.services.persistency.query;
    using com.quavanex.PPRNBregistry.services.query;
    using com.quavanex.PPRNUIQuery.model.table;
    using com.quavanex.PPRProcess;

    using java.util;

    using StringBuffer = System.Text.StringBuilder;
    using GC = com.quavanex.catjdialog.GC;
    /// <summary>
    /// Default Controller class for dialog PPRQueryTabs
    /// </summary>

    public class PPRQueryTabsController : PPRWidgetDialog
    {

        /// <summary>
        /// Component name for documentation purpose
        /// </summary>
        private const System.String COMPONENT_NAME = "PPRNUIQuery";

        /// <summary>
        /// Default trace
        /// </summary>
        static private CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryTabsController");

        /// <summary>
        /// This is CATFrame. It is an automatic variable.
        /// </summary>

        public CATFrame _frame = null;
        /// <summary>
        /// This is CATTabPage. It is an automatic variable.
        /// </summary>

        public CATTabPage _tabPageQuery = null;

        /// <summary>
        /// Counter used only to build internal tab ids such as "Tab0", "Tab1". It only grows, so a
        /// closed tab's id is never reused while this controller lives.
        /// </summary>
        private int numCreatedTab = 0;
        /// <summary>
        /// Constructor
        /// </summary>

        public PPRQueryTabsController()
            : base() { numCreatedTab = 0; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iParent">the parent that this dialog is going to be embedded into
        /// This constructor never causes the dialog to be loaded
        /// The instantiator is in charge of the first layout</param>
        /// <param name="iName">a name for this component used in binary compatibility</param>
        public PPRQueryTabsController(CATDialog iParent, System.String iName)
                : base(iParent, iName, "PPRQueryTabs")
        {
            // Starts at zero for each controller instance, so tab ids are unique within one panel.
            numCreatedTab = 0;
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController Constructed as a widget");
            // Runs on each construction as a widget, so the product license check happens before
            // the panel is used.
            checkProductLicense("W3N.prd");
        }


        /// <summary>
        /// Default method to announce Ctrl name for widget building : must be the name used in SpecORB.xml
        /// </summary>
        /// <returns>A String</returns>

        public override System.String getCtrlName()
        {
            // This name must match the controller name declared for widget building; if it
            // changes, the widget registry no longer finds this controller.
            return "QueryWidget";
        }



        /// <summary>
        /// This method is automatically invoked before the dialog is loaded
        /// This is your first opportunity to connect to notifications or build dynamic contents.
        /// </summary>
        /// <param name="iDialog">the dialog that is being created</param>
        /// <param name="iNotification">a nil notification that this dialog has been created
        /// use it to check a particular kind of creation.  This will prove
        /// useful when Version 6 service port of polymorphism will be implemented</param>
        /// <param name="iData">user data that was passed to Build</param>
        public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            // The hookup is looked up per session, so only notifications raised in this dialog's
            // session reach onHookup.
            CATHookup hookup = CATHookup.getHookup(iDialog.getSession());
            // Registers for "openQuery" notifications only. onHookup casts the notification to
            // PPRQueryHookupNotification and its object to PortalUID, so senders must supply both
            // types.
            hookup.addCallback(new PPRQueryHookupNotification(null, "openQuery"), this, "onHookup", null);
        }

        /// <summary>
        /// Find-in action shown when the "FindIn" property is not enabled. It applies only to
        /// directories and projects and runs findInPerformed with query type 1.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionFindIn()
        {
            // Object kinds for which this action is offered; the entries must match the type names
            // used by the widget registry.
            System.String[] auth = { "DIRECTORY", "PROJECT" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("FindIn", "FindIn"), auth, "PPR_Find");
            d.setMethodActionName("findInPerformed");
            // All actions here use input type 2, the same as the other action descriptions in this
            // controller, so each dispatch passes a single PortalUID to the named method.
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// Find-in action shown when "FindInPDM" is true. It also covers part lists, products and
        /// parts.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionFindInPDM()
        {
            System.String[] auth = { "DIRECTORY", "PROJECT", "PART_LIST", "PRODUCT", "PART" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("FindIn", "FindIn"), auth, "PPR_Find");
            d.setMethodActionName("findInPerformed");
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// Find-in on a product root class. It runs findInSimpleListPerformed, which builds a
        /// setting query of type 4 instead of 1.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionFindInSimpleList()
        {
            System.String[] auth = { "PRODUCTROOTCLASS" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("FindIn", "FindIn"), auth, "PPR_Find");
            d.setMethodActionName("findInSimpleListPerformed");
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// Offered for all three saved query kinds, whether or not the query already has an open
        /// tab.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionOpenQuery()
        {
            System.String[] auth = { "QUERYXMLDlg", "QUERYFindIn", "QUERYPERSIST" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("OpenQuery", "OpenQuery"), auth, "PPR_Find");
            d.setMethodActionName("openQueryPerformed");
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// Offered only for persisted queries ("QUERYPERSIST"), and only while the query has no
        /// open tab.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionExecuteQuery()
        {
            System.String[] auth = { "QUERYPERSIST" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("ExecuteQuery", "ExecuteQuery"), auth, "PPR_Find");
            d.setMethodActionName("executeQueryPerformed");
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// Replaces the execute action once a tab titled with the query's tag exists.
        /// </summary>
        private ActionDescriptionImpl getSupportedActionCloseQuery()
        {
            System.String[] auth = { "QUERYXMLDlg", "QUERYFindIn", "QUERYPERSIST" };
            // ActionDescription est l'interface à implémenter
            ActionDescriptionImpl d = new ActionDescriptionImpl(_frame.getNLS("CloseQuery", "CloseQuery"), auth, "PPR_Find");
            d.setMethodActionName("closeQueryPerformed");
            d.setInputType(2);
            return d;
        }

        /// <summary>
        /// The widget registry invokes this method to know the set of supported actions.
        /// Override it to specify this set of manually created actions
        /// and associate the actions with <tt>SelectAction</tt> method
        /// and declare this class as the kit ID dor the corresponding actions
        /// in the Descriptions.xml file.
        /// </summary>
        /// <returns>an array of action descriptions that are supported
        /// by this controller</returns>

        public override ActionDescription[] getSupportedActions()
        {

            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.getSupportedActions()");

            // gets the property, defaults to false if not defined
            bool findInPDM = false;
            // Read from the Java system properties each time actions are requested, so changing
            // the property affects the next request without a restart.
            System.String sProperty = java.lang.System.getProperty("FindInPDM");
            // A missing property keeps the default of false. Boolean.valueOf treats any value
            // other than "true" (case-insensitive) as false.
            if (null != sProperty)
                findInPDM = java.lang.Boolean.valueOf(sProperty).booleanValue();

            ActionDescriptionImpl[] actionList = null;
            // With FindInPDM set, the plain find-in action is replaced by the PDM and simple-list
            // variants; the two modes are never offered together.
            if (findInPDM)
            {
                actionList = new ActionDescriptionImpl[2];
                actionList[0] = getSupportedActionFindInPDM();
                actionList[1] = getSupportedActionFindInSimpleList();
            }
            else
            {
                actionList = new ActionDescriptionImpl[1];
                actionList[0] = getSupportedActionFindIn();
            }

            return actionList;
        }

        /// <summary>
        /// When this dialog widget is asked to perform an action at a given rank,
        /// it automatically invokes the method with a signature <tt>(PPR_StructurePath path, PortalUID uid)</tt>
        /// or a signature <tt>(PPR_StructurePath path)</tt> or simply.
        /// It chooses the signature depending on the context this method is defined in
        /// and computes the corresponding
        /// parameters object depending on the context of the parent dialog,
        /// the request and the rank of the action.
        /// </summary>
        /// <param name="path">the current PPR Structure path
        /// if you asked for <tt>(PPR_StructurePath path)</tt>
        /// or <tt>(PPR_StructurePath path,PortalUID uid)</tt> in the
        /// <tt>getSupportedActions</tt>.</param>
        /// <param name="uids">the set of current subset of objects
        /// in the PPR Structure path if you asked for
        /// <tt>(PPR_StructurePath path, PortalUID uid)</tt>
        /// in the <tt>getSupportedActions</tt>.</param>
        /// <returns>the set of supported actions given the current context and the
        /// input parameters of the action</returns>

        public override ActionDescription[] getSupportedActions(PortalUID[] uids)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.getSupportedActions(uids.length=" + uids.Length + ")");

            ActionDescriptionImpl[] actionList = null;
            // Actions are offered only for exactly one selected object. Any other selection
            // returns null, which means no actions.
            if (uids != null && uids.Length == 1)
            {
                int queryType = PPRSettingQuery.getSettingQueryTypeFromPortalUID(uids[0]);

                // A return of -1 means the uid is not a setting query, so no actions are offered.
                if (queryType != -1)
                {
                    // build a PPRSettingQuery associated to the PortalUID
                    PPRSettingQuery oSettingQuery = null;
                    System.String idTabPage = null;
                    try
                    {
                        oSettingQuery = PPRSettingQuery.getSettingQuery(uids[0]);
                    }
                    catch (CATPPRAccessError e)
                    {
                        // An unreadable query is treated as having no open tab, so open and
                        // execute are still offered.
                        if (_trace != null) _trace.traceException("PPRQueryTabsController.getSupportedActions", e);
                        oSettingQuery = null;
                    }
                    // A query counts as open when a tab carries its tag as title. Two queries with
                    // the same tag therefore share one tab.
                    if (oSettingQuery != null) idTabPage = getTabPageInternalName(oSettingQuery.getTag());

                    if (idTabPage == null)
                    {
                        actionList = new ActionDescriptionImpl[2];
                        actionList[0] = getSupportedActionOpenQuery();
                        actionList[1] = getSupportedActionExecuteQuery();
                    }
                    else
                    {
                        actionList = new ActionDescriptionImpl[2];
                        actionList[0] = getSupportedActionOpenQuery();
                        actionList[1] = getSupportedActionCloseQuery();
                    }
                }
            }
            return actionList;
        }

        /// <summary>
        /// This default method is called when an action was selected from the action bar or the contextual menu.
        /// </summary>
        /// <param name="portalUid">SelectAction method automatically invokes this method when
        /// the rank of the action corresponds to
        /// the method getSupportedActions().</param>

        public virtual void findInPerformed(PortalUID portalUid)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.findInPerformed uid=" + portalUid);

            // Type 1 is the folder or project find-in; findInSimpleListPerformed passes 4 for the
            // simple list.
            PPRSettingQuery settingQuery = buildFindInPPRSettingQuery(portalUid, 1);
            // Find-in always opens on the "init" step, which shows the search dialog rather than
            // results.
            launchQueryProcess(settingQuery, "init");
        }

        public virtual void findInSimpleListPerformed(PortalUID portalUid)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.findInSimpleListPerformed uid=" + portalUid);

            PPRSettingQuery settingQuery = buildFindInPPRSettingQuery(portalUid, 4);
            launchQueryProcess(settingQuery, "init");
        }

        private PPRSettingQuery buildFindInPPRSettingQuery(PortalUID portalUid, int queryType)
        {
            // Uses the tab page's session, so _tabPageQuery must be built before any find-in
            // action runs.
            PPRSettingQuery oSettingQuery = PPRSettingQuery.buildPPRSettingQuery(_tabPageQuery.getSession(), portalUid, queryType);

            // fires a notification
            CATHookup hookUp = CATHookup.getHookup(_tabPageQuery.getSession());
            // Announces the new query by its own uid. Listeners receive "findInQuery", not the
            // "openQuery" name this controller listens for, so this does not re-enter onHookup.
            hookUp.sendNotification(new PPRQueryHookupNotification(oSettingQuery.getPortalUid(), "findInQuery"));

            return oSettingQuery;
        }

        /// <summary>
        /// Linear scan matching the label against tab titles. It returns the first matching
        /// internal id, or null when no tab has that title.
        /// </summary>
        private System.String getTabPageInternalName(System.String label)
        {
            System.String idTabPage = null;
            java.util.Enumeration tabEnum = _tabPageQuery.getTabs();
            while (tabEnum.hasMoreElements())
            {
                idTabPage = System.Convert.ToString(tabEnum.nextElement());
                System.String tabTitle = _tabPageQuery.getTabTitle(idTabPage);
                // Comparison is exact and case-sensitive on the title text.
                if (label.Equals(tabTitle) == true)
                    return idTabPage;
            }
            return null;
        }

        /// <summary>
        /// This is the callback associated with a notification that must be started by PPRWidget
        /// and parametrized with a selected PortalUID by PPRSelectionSource
        /// </summary>

        public virtual void onHookup(CATDialog iDialog, CATNotification iNotification, System.Object iData)
        {
            // The notification object is taken to be the PortalUID of the query to open.
            PortalUID portalUid = (PortalUID)((PPRQueryHookupNotification)iNotification).getObject();

            launchQueryProcess(portalUid, "init");
        }

        public virtual void executeQueryPerformed(PortalUID portalUid)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.executeQueryPerformed(" + portalUid + ")");

            // The "results" step makes instanciateDialog load the results dialog and pass the
            // stored criteria.
            launchQueryProcess(portalUid, "results");
        }

        public virtual void openQueryPerformed(PortalUID portalUid)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.openQueryPerformed(" + portalUid + ")");

            launchQueryProcess(portalUid, "init");
        }

        public virtual void closeQueryPerformed(PortalUID portalUid)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.closeQueryPerformed(" + portalUid + ")");

            PPRSettingQuery oSettingQuery = null;
            try
            {
                oSettingQuery = PPRSettingQuery.getSettingQuery(portalUid);
            }
            catch (CATPPRAccessError e)
            {
                // On a read error the user sees an error box that includes the uid when one is
                // known.
                CATPPRWidgetError exception = new CATPPRWidgetError(e, COMPONENT_NAME, "open_query_error");
                if (portalUid != null) exception.setParameter(1, portalUid.ToString());
                CATDocumentManager.getDocumentManager(_frame).errorBox(exception, COMPONENT_NAME, 2);
            }

            // Runs even after an error. The private overload does nothing when the query is null.
            closeQueryPerformed(oSettingQuery);
        }

        private void launchQueryProcess(PortalUID portalUid, System.String step)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.launchQueryProcess(" + portalUid + "," + step + ")");


            // Stays null when the query cannot be read, and then no tab is opened.
            PPRSettingQuery oSettingQuery = null;
            try
            {
                oSettingQuery = PPRSettingQuery.getSettingQuery(portalUid);
            }
            catch (CATPPRAccessError e)
            {
                CATPPRWidgetError exception = new CATPPRWidgetError(e, COMPONENT_NAME, "open_query_error");
                if (portalUid != null) exception.setParameter(1, portalUid.ToString());
                // The error is reported here and not rethrown, so callers continue normally.
                CATDocumentManager.getDocumentManager(_frame).errorBox(exception, COMPONENT_NAME, 2);

            }

            if (oSettingQuery != null)
                launchQueryProcess(oSettingQuery, step);
        }

        /// <summary>
        /// Opens a tab for the query, or reuses the one already titled with its tag. Either way
        /// that tab is selected and focused.
        /// </summary>
        private void launchQueryProcess(PPRSettingQuery openedQuery, System.String step)
        {

            if (openedQuery != null)
            {
                // If a tab already exists, the step is ignored. Running an already open query only
                // brings its tab forward and does not switch it to results.
                System.String idTabPage = getTabPageInternalName(openedQuery.getTag());
                if (idTabPage == null)
                {
                    // Post-increment: the first tab is "Tab0" and the counter then becomes 1.
                    idTabPage = "Tab" + (numCreatedTab++);
                    _tabPageQuery.addTab(idTabPage);
                    // The title must be the tag, because later lookups for close and open go by
                    // this title.
                    _tabPageQuery.setTabTitle(idTabPage, openedQuery.getTag());

                    CATFrame frame = new CATFrame(_tabPageQuery, idTabPage);

                    // The tab dialog needs its internal id so its own close handler can remove the
                    // right tab.
                    PPRTabDialogController tabDlg = new PPRTabDialogController(frame, "PPRTabDialog");
                    tabDlg.setTabName(idTabPage);
                    frame.setConstraints(tabDlg, new GC(0, 0, 1, 1, 4, 0)); // ligne, colonne, n. de lignes, n. de colonnes. etc...

                    // The query dialog is built inside the tab dialog's work area, so the tab
                    // dialog must exist first.
                    CATDialog dialog = instanciateDialog(tabDlg.getWorkarea(), openedQuery, step);
                    tabDlg.activateDialog(dialog);
                }

                // Runs for both new and existing tabs, so reopening a query moves focus to it.
                _tabPageQuery.setSelection(idTabPage);
                processFocusNotification();
            }
        }

        private CATDialog instanciateDialog(CATFrame frame, PPRSettingQuery openedQuery, System.String step)
        {
            CATDialog dialog = null;
            System.String xmldlg;
            // Any step other than "results" is handled as the initial search step.
            bool resultsStep = "results".Equals(step);

            // Type 1 loads a fixed XML dialog, type 2 a persisted query, and type 3 a find-in
            // context. Other types, including 4, create no dialog and return null.
            switch (openedQuery.getSettingQueryType())
            {
                case 1:
                    {
                        xmldlg = openedQuery.getXmlDlg();
                        if (null != _trace && _trace.isTracing(1))
                            _trace.traceText("PPRQueryTabsController.instanciateDialog " + xmldlg);
                        dialog = frame.instanciate(xmldlg, xmldlg);
                        frame.setConstraints(dialog, new GC(0, 0, 1, 1, 4, 3)); // ligne, colonne, n. de lignes, n. de colonnes. etc...
                        break;
                    }

                case 2:
                    {
                        PPRPersistencyQuery persistentQuery = openedQuery.getPersistentQuery();
                        Hashtable parameters = new Hashtable();
                        if (persistentQuery != null)
                        {
                            System.String adapterId = persistentQuery.getAdapterId();
                            // The adapter id is passed only when it is known. A dialog started
                            // without it receives a smaller parameter table.
                            if (adapterId != null) parameters.put("AdapterID", adapterId);
                            // The results step sends the criteria as a select expression. The init
                            // step sends only the persisted id, so the editor reloads the query
                            // itself.
                            if (resultsStep)
                            {
                                PPRCriteria criteria = persistentQuery.getCriteria();
                                if (criteria != null)
                                {
                                    // force the standard DTD in this context
                                    // so the Editor can load the XML data definition file               
                                    SelectExpression selectExpression = new SelectExpression(PPRCriteria.getXmlApplication().getXml(criteria, false));
                                    parameters.put("SelectExpression", selectExpression);
                                }
                            }
                            else
                                parameters.put("PersistentID", persistentQuery.getPortalUid().ToString());

                        }
                        if (null != _trace && _trace.isTracing(1))
                            _trace.traceText("PPRQueryTabsController.instanciateDialog parameters=" + parameters);

                        // Persisted queries choose between a results dialog and a search dialog by
                        // step. A null name leaves the tab without a dialog.
                        xmldlg = resultsStep ? openedQuery.getLazyQueryResultsXmlDlg() : openedQuery.getLazyQueryXmlDlg();
                        if (xmldlg != null)
                        {
                            dialog = frame.instanciate(xmldlg, xmldlg);
                            frame.setConstraints(dialog, new GC(0, 0, 1, 1, 4, 3)); // ligne, colonne, n. de lignes, n. de colonnes. etc...
                            // Only process runners receive parameters and are started; other
                            // dialogs are only laid out.
                            if (dialog is RunPPRProcessControler)
                            {
                                ((RunPPRProcessControler)dialog).setParamList(parameters);
                                ((RunPPRProcessControler)dialog).start(dialog);
                            }
                        }
                        break;
                    }

                case 3:
                    {
                        System.String uidParameter = openedQuery.getFindInPortalUid();
                        // The find-in target is stored as a string and turned back into a uid to
                        // read its adapter.
                        PortalUID uid = PortalUIDServices.convertToUID( uidParameter );
                        StringBuffer parameters = new StringBuffer("");
                        // Values are encoded because they are joined into one
                        // "key=value&key=value" string; a raw "&" or "=" in a uid would split it
                        // wrongly.
                        parameters.Append("AdapterID=" + EncodeDecodeString.encode(uid.getAdapter()));
                        parameters.Append("&RootContext=" + EncodeDecodeString.encode(uidParameter)); // new way for Runner

                        if (null != _trace && _trace.isTracing(1))
                            _trace.traceText("PPRQueryTabsController.instanciateDialog parameters=" + parameters.ToString());

                        xmldlg = openedQuery.getLazyQueryXmlDlg();
                        dialog = frame.instanciate(xmldlg, xmldlg);
                        frame.setConstraints(dialog, new GC(0, 0, 1, 1, 4, 3));
                        if (dialog is RunPPRProcessControler)
                        {
                            ((RunPPRProcessControler)dialog).setParameters(parameters.ToString());
                            ((RunPPRProcessControler)dialog).start(dialog);
                        }
                        break;
                    }
            }

            return dialog;
        }

        /// <summary>
        /// Removes the query's tab, found by tag, and reselects a remaining tab. Nothing happens
        /// when the query is null or has no tab.
        /// </summary>
        private void closeQueryPerformed(PPRSettingQuery closedQuery)
        {
            if (null != _trace && _trace.isTracing(1))
                _trace.traceText("PPRQueryTabsController.closeQueryPerformed (" + closedQuery + ")");

            if (closedQuery != null)
            {
                System.String idTabPage = getTabPageInternalName(closedQuery.getTag());

                if (idTabPage != null)
                {
                    _tabPageQuery.removeAndDestroyTab(idTabPage);

                    // After the last tab is closed, a temporary tab "x" is added, selected and
                    // destroyed. This resets the canvas before the selection is cleared to none.
                    if (_tabPageQuery.getTabCount() == 0)
                    {
                        _tabPageQuery.addTab("x");
                        CATFrame frame = new CATFrame(_tabPageQuery, "x");
                        _tabPageQuery.setSelection("x");
                        _tabPageQuery.removeAndDestroyTab("x");
                        frame.requestDestruction();

                        //  empty means: not any
                        _tabPageQuery.setSelection(null);
                    }
                    else _tabPageQuery.setSelection(_tabPageQuery.getTabAt(0));
                }
            }
        }
    }
}
