using System;
using System.IO;
using System.Linq;
using System.Reflection;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNUIQuery.criteria;
using com.quavanex.PPRNUIQuery.persistency;
using com.quavanex.PPRNUIQuery.result;
using com.quavanex.PPRProcess;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 014: the query UI as a user goes through it, every dialog built from its description: the query
    /// widget (list and tabs), a query opened in a tab (its process: criteria form, Next, result table), the count,
    /// the saved-query editor, a find-in on a folder and its removal through the yes/no box, the query root of the
    /// object tree; on the RemoteFile adapter over the file-server stand-in serving a folder of the test's own, and on
    /// the TeamPDM adapter over the script-engine stand-in's sample PDM (as part 010's tests start it).</summary>
    [Collection("Portal")]
    public class Part014Tests : IDisposable, IClassFixture<ScriptEngineFixture>
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "p014-" + Guid.NewGuid().ToString("N"));
        private readonly fileserver.FileServer _files;
        private readonly CATEnvironment _env;
        private CATSession _session;

        public Part014Tests(ScriptEngineFixture engine)
        {
            foreach (string f in new[] { "readme.txt", "docs/notes.txt", "docs/specs/spec-a.txt", "docs/specs/spec-b.doc", "parts/bracket.CATPart" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, "files", f)));
                File.WriteAllText(Path.Combine(_root, "files", f), f);
            }
            _files = new fileserver.FileServer(Path.Combine(_root, "files"), Part004Tests.FreePort(), "demo", "demo");
            _files.Start();
            Directory.CreateDirectory(Path.Combine(_root, "resources", "settings"));
            File.WriteAllText(Path.Combine(_root, "resources", "settings", "PPRSettingAdapter.properties"), "RemoteFile.Port=" + _files.Port + "\nTeamPDM.ServerURL=" + engine.Engine.BaseUrl + "\n");
            _env = new CATEnvironment("p014" + Guid.NewGuid().ToString("N"));
            _env.setValue("CATInstallPath", _root + ";" + CATEnvironment.FindInstallPath());
            _env.setValue("CATUser", "demo");
            _env.setValue("CATPassword", "demo");
            BackEnd.Portal.register(_env);
            _session = NextRun();
        }

        public void Dispose()
        {
            CATSession.setCurrentSession(null);
            _files.Stop();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>A new session of the user (the next run of the portal).</summary>
        private CATSession NextRun()
        {
            CATSession session = new CATSession(Guid.NewGuid().ToString("N"), _env, "demo");
            CATSession.setCurrentSession(session);
            return session;
        }

        /// <summary>The query widget (the query list beside the query tabs), opened by its dialog name.</summary>
        private CATDialog Open() { return CATDialogBuilder.open(_session, "PPRDoQueryWidget", null); }

        private static T W<T>(CATDialog from, string path) where T : CATDialog
        {
            foreach (string name in path.Split('.')) from = from.getChild(name) ?? throw new ArgumentException("no widget " + name + " in " + path);
            return (T)from;
        }

        private static CATTable List(CATDialog widget) { return W<CATTable>(widget, "list._frame._tableQueryDef"); }

        /// <summary>The table's rows, each its cells joined by " | ".</summary>
        private static string[] Rows(CATTable table)
        {
            CATKeyTableModel m = table.getKeyModel();
            string[] keys = new string[m.getKeyCount()];
            m.getKeys(0, keys);
            return keys.Select(k => string.Join(" | ", Enumerable.Range(0, m.getColumnCount()).Select(c => m.getCell(k, c)))).ToArray();
        }

        private static string[] Names(CATTable results) { return Rows(results).Select(r => r.Split(" | ")[0]).ToArray(); }

        /// <summary>The process run in the n-th tab opened.</summary>
        private static RunPPRProcessControler Query(CATDialog widget, int n)
        {
            return (RunPPRProcessControler)W<CATFrame>(widget, "tabs._frame._tabPageQuery.Tab" + n + ".PPRTabDialog._frame._workarea").getChildren().nextElement();
        }

        private static CATTable Results(RunPPRProcessControler query) { return ((PPRQueryTableResultLB)query.getChild("result"))._table; }

        private string LastError() { java.util.Vector shown = CATDocumentManager.getDocumentManager(_session).getErrorsShown(); return shown.isEmpty() ? null : ((CATError)shown.lastElement()).getMessage(); }

        /// <summary>The list's "Files by name" query opened, its form filled with the environment, type and text.</summary>
        private RunPPRProcessControler SimpleQuery(CATDialog widget, string type, string text)
        {
            List(widget).activateCell(0, 0);
            RunPPRProcessControler query = Query(widget, 0);
            CriteriaZoneComponent form = (CriteriaZoneComponent)query.getChild("criteria");
            form._cbEnvironment.choose("all");
            form._cbType.choose(type);
            form._tfCriteria.type(text);
            return query;
        }

        private PPRPersistencyQuery Saved(string name, PPRCriteria criteria)
        {
            PPRPersistencyQuery q = new PPRPersistencyQuery();
            q.setId("s" + Guid.NewGuid().ToString("N"));
            q.setAdapterId("RemoteFile");
            q.setUsername("demo");
            q.setQueryName(name);
            q.setCriteria(criteria);
            PPRSettingQuery.getPersistencyQueryManager(_session).store(q);
            return q;
        }

        // The list shows the predefined queries of the group QuerySettings (one per criteria form, shipped),
        // then the user's saved queries, each by its tag with its kind's icon.
        [Fact]
        public void QueryListShowsPredefinedAndSavedQueries()
        {
            Saved("My bolts", new PPRCriteria(1));
            CATTable list = List(Open());
            Assert.Equal(new[] { "Files by name", "Files by conditions", "Files by attribute list", "Files by identity card", "Documents by conditions", "Documents by attribute list", "My bolts" }, Rows(list));
            string[] keys = new string[7];
            list.getKeyModel().getKeys(0, keys);
            Assert.Equal(new[] { "PredefinedQuery.gif", "SaveQuery.gif" }, new[] { list.getKeyModel().getImage(keys[0], 0), list.getKeyModel().getImage(keys[6], 0) });
        }

        // Steps 2 and 3: a row activated opens a tab titled with the query, holding its process; the criteria form
        // offers the adapter's environments, then the types of the one chosen.
        [Fact]
        public void OpeningAQueryShowsItsFormFilledFromTheAdapter()
        {
            CATDialog widget = Open();
            List(widget).activateCell(0, 0);
            CATTabPage tabs = W<CATTabPage>(widget, "tabs._frame._tabPageQuery");
            Assert.Equal("Files by name", tabs.getTabTitle(tabs.getSelection()));
            RunPPRProcessControler query = Query(widget, 0);
            CriteriaZoneComponent form = (CriteriaZoneComponent)query.getChild("criteria");
            Assert.True(form.isDisplayed() && form._frame.isDisplayed());
            Assert.Equal(new[] { "all_with_version", "all" }, form._cbEnvironment.getItemList());
            form._cbEnvironment.choose("all");
            Assert.Equal(new[] { "DIRECTORY", "DOCUMENT" }, form._cbType.getItemList());
            Assert.False(query._previous.isDisplayed());
            Assert.False(query.getChild("result").isDisplayed());
        }

        // Next shows the result table with the objects matching the text (and no others), a column sort
        // queries again in that order, Previous goes back to the form as it was, Close closes the tab.
        [Fact]
        public void NextShowsTheMatchingObjectsSortedAsAskedAndPreviousGoesBack()
        {
            CATDialog widget = Open();
            RunPPRProcessControler query = SimpleQuery(widget, "DOCUMENT", "*.txt");
            query._next.push();
            CATTable results = Results(query);
            Assert.False(query.getChild("criteria").isDisplayed());
            Assert.Equal("Name | Path | Modified | Size", string.Join(" | ", Enumerable.Range(0, 4).Select(results.getKeyModel().getColumnTitle)));
            Assert.Equal(new[] { "notes.txt", "readme.txt", "spec-a.txt" }, Names(results).OrderBy(n => n));
            results.sortColumn(0, true);
            Assert.Equal(new[] { "notes.txt", "readme.txt", "spec-a.txt" }, Names(results));
            results.sortColumn(0, false);
            Assert.Equal(new[] { "spec-a.txt", "readme.txt", "notes.txt" }, Names(results));

            query._previous.push();
            CriteriaZoneComponent form = (CriteriaZoneComponent)query.getChild("criteria");
            Assert.True(form.isDisplayed());
            Assert.Equal("*.txt", form._tfCriteria.getText());
            query._close.push();
            Assert.Equal(0, W<CATTabPage>(widget, "tabs._frame._tabPageQuery").getTabCount());
        }

        // Next on an empty form shows the validation error box and stays on the form.
        [Fact]
        public void NextOnAnEmptyFormShowsTheValidationError()
        {
            RunPPRProcessControler query = SimpleQuery(Open(), "DOCUMENT", "  ");
            query._next.push();
            Assert.Equal("Type the text to search for.", LastError());
            Assert.Equal(0, query.getCurrentStep());
            Assert.False(query.getChild("result").isDisplayed());
        }

        /// <summary>The RemoteFile service, counting its query's objects (the shipped one answers -1, not supported).</summary>
        public class CountingService : DispatchProxy
        {
            public static IPPRGenericServices2 Real;
            protected override object Invoke(MethodInfo m, object[] a)
            {
                if (m.Name != "queryObjectsCount") return m.Invoke(Real, a);
                ReplicaHolder found = new ReplicaHolder();
                Status status = Real.queryObjects((SessionToken)a[0], (SelectExpression)a[1], 0, -1, found);
                string type = PPRCriteria.readCriteria(new java.io.StringReader(((SelectExpression)a[1]).getValue())).getTypeName();
                ((IntHolder)a[2]).setValue(found.getValue().getClasses().getItem(type).getInstances().getCount());
                return status;
            }
        }

        // Count shows the number of objects the adapter finds for the form's criteria and the type searched;
        // the identity card form (a value per attribute) then runs to the objects matching its values.
        [Fact]
        public void CountShowsTheNumberFoundAndTheIdCardFormRunsToItsObjects()
        {
            CountingService.Real = (IPPRGenericServices2)CATServiceManager.findService("HTTPRemoteFileWebService");
            CATServiceManager.register("P014CountingRemoteFile", DispatchProxy.Create<IPPRGenericServices2, CountingService>());
            Directory.CreateDirectory(Path.Combine(_root, "resources", "pprregistry", "access"));
            File.WriteAllText(Path.Combine(_root, "resources", "pprregistry", "access", "RemoteFile.XMLAdapter"),
                File.ReadAllText(Path.Combine(CATEnvironment.FindInstallPath(), "resources", "pprregistry", "access", "RemoteFile.XMLAdapter")).Replace("\"HTTPRemoteFileWebService\"", "\"P014CountingRemoteFile\""));
            CATDialog widget = Open();
            List(widget).activateCell(3, 0);
            RunPPRProcessControler query = Query(widget, 0);
            PPRSimpleIdCardCriteriaZoneComponent form = (PPRSimpleIdCardCriteriaZoneComponent)query.getChild("criteria");
            form._cbEnvironment.choose("all");
            form._cbType.choose("DOCUMENT");
            W<CATTextField>(form._frameAttributes, "Field0").type("spec*");
            form._btCount.push();
            Assert.Equal("2 object(s) found matching DOCUMENT.", form._lblCount.getTitle());
            query._next.push();
            Assert.Equal(new[] { "spec-a.txt", "spec-b.doc" }, Names(Results(query)).OrderBy(n => n));
        }

        // In the intermediate form a condition is added from the attribute, operator and operand editor;
        // counting again and again keeps the query's root context once.
        [Fact]
        public void TheIntermediateFormAddsConditionsAndKeepsOneRootContext()
        {
            CATDialog widget = Open();
            List(widget).activateCell(1, 0);
            PPRIntermediateCriteriaZoneComponent form = (PPRIntermediateCriteriaZoneComponent)Query(widget, 0).getChild("criteria");
            form.setRootContext("UID/RemoteFile/all//docs.DIRECTORY");
            form._cbEnvironment.choose("all");
            form._cbType.choose("DOCUMENT");
            form._cbAttribute.choose("Name");
            W<CATTextField>(form._frameOperand, "Field0").type("spec*");
            W<CATButton>(form._frame, "add").push();
            Assert.Equal(new[] { "Name | LIKE | spec*" }, Rows(form._tableCriteria));
            form._btCount.push();
            form._btCount.push();
            PPRCriteria criteria = PPRCriteria.readCriteria(new java.io.StringReader(form.getSelectExpression().getValue()));
            Assert.Equal(1, criteria.getNumContexts());
            Assert.Equal(1, criteria.getNumConditions());
        }

        // Steps 3 and 4 on TeamPDM: the intermediate form's condition (Name like Bolt*) is counted, then Next shows only
        // the documents matching it (not the Nut drawing).
        [Fact]
        public void TeamPDMConditionsAreCountedThenRunToTheMatchingObjects()
        {
            CATDialog widget = Open();
            List(widget).activateCell(4, 0);
            RunPPRProcessControler query = Query(widget, 0);
            PPRIntermediateCriteriaZoneComponent form = (PPRIntermediateCriteriaZoneComponent)query.getChild("criteria");
            Assert.Equal(new[] { "DOCUMENTS", "DOCUMENTS" }, new[] { form._cbEnvironment.getSelection(), form._cbType.getSelection() });
            form._cbAttribute.choose("TDM_NAME");
            form._cbOperator.choose("Like");
            W<CATTextField>(form._frameOperand, "Field1").type("Bolt*");
            W<CATButton>(form._frame, "add").push();
            form._btCount.push();
            Assert.Equal("2 object(s) found matching DOCUMENTS.", form._lblCount.getTitle());
            query._next.push();
            Assert.Equal(new[] { "D-100 | Bolt drawing", "M-200 | Bolt model" }, Rows(Results(query)).Select(r => string.Join(" | ", r.Split(" | ").Take(2))).OrderBy(n => n));
        }

        // On TeamPDM: the attribute-list form's value (Name = Nut drawing) runs to the one document having it.
        [Fact]
        public void TeamPDMAttributeListRunsToTheObjectsWithItsValues()
        {
            CATDialog widget = Open();
            List(widget).activateCell(5, 0);
            RunPPRProcessControler query = Query(widget, 0);
            CATTable attributes = ((PPRSimpleListCriteriaZoneComponent)query.getChild("criteria"))._tableAttributes;
            Assert.StartsWith("Name | ", Rows(attributes)[1]);
            attributes.editCell(1, 1, "Nut drawing");
            query._next.push();
            Assert.Equal(new[] { "D-101" }, Names(Results(query)));
        }

        // Save opens the saved-query editor with the form's criteria under the default name; renamed and
        // confirmed, the query is stored and the list shows it, also on the next run, where it opens restored.
        [Fact]
        public void SavedQueryIsListedAndOpensRestoredOnTheNextRun()
        {
            CATDialog widget = Open();
            RunPPRProcessControler query = SimpleQuery(widget, "DOCUMENT", "*.txt");
            ((CriteriaZoneComponent)query.getChild("criteria"))._btSave.push();
            PPRPersistencyQueryController editor = Assert.IsType<PPRPersistencyQueryController>(CATDocumentManager.getDocumentManager(_session).getCurrentDialog());
            Assert.Equal("DefaultName", editor._tfAttrValue.getText());
            editor._tfAttrValue.type("Text files");
            editor._btSet.push();
            editor._dialogBox.pushOK();
            Assert.Equal("PPRDoQueryWidget", CATDocumentManager.getDocumentManager(_session).getCurrentDocumentName());
            Assert.Equal("Text files", Rows(List(widget)).Last());

            _session = NextRun();
            widget = Open();
            Assert.Equal("Text files", Rows(List(widget)).Last());
            List(widget).activateCell(6, 0);
            CriteriaZoneComponent form = (CriteriaZoneComponent)Query(widget, 0).getChild("criteria");
            Assert.Equal(new[] { "all", "DOCUMENT", "*.txt" }, new[] { form._cbEnvironment.getSelection(), form._cbType.getSelection(), form._tfCriteria.getText() });
        }

        // ExecuteQuery on a saved query (the query tabs' action) runs its results process at once, given the
        // saved criteria.
        [Fact]
        public void ExecutingASavedQueryShowsItsResultsAtOnce()
        {
            PPRCriteria criteria = new PPRCriteria(1);
            criteria.setAdapter("RemoteFile");
            criteria.setEnvironment("all");
            criteria.setTypeName("DOCUMENT");
            criteria.setSearchString("spec*");
            PPRPersistencyQuery saved = Saved("Specs", criteria);
            CATDialog widget = Open();
            ((com.quavanex.PPRNUIQuery.tabs.PPRQueryTabsController)widget.getChild("tabs")).executeQueryPerformed(saved.getPortalUid());
            RunPPRProcessControler query = Query(widget, 0);
            Assert.Equal("PPRQueryResults", query.getName());
            Assert.Equal(new[] { "spec-a.txt", "spec-b.doc" }, Names(Results(query)).OrderBy(n => n));
        }

        // The editor opened from the list's toolbar (EditList) lists the user's saved queries; Remove takes
        // the selected one out, Reset brings it back, Remove and OK delete it from the store.
        [Fact]
        public void TheEditorRemovesAndResetsSavedQueries()
        {
            Saved("Old query", new PPRCriteria(1));
            CATDialog widget = Open();
            List(widget).chooseToolbarCommand("EditList");
            PPRPersistencyQueryController editor = (PPRPersistencyQueryController)CATDocumentManager.getDocumentManager(_session).getCurrentDialog();
            Assert.Single(Rows(editor._tableQueries));
            editor._tableQueries.selectCell(0, 2);
            editor._tableQueries.chooseToolbarCommand("Remove");
            Assert.Empty(Rows(editor._tableQueries));
            editor._tableQueries.chooseToolbarCommand("Reset");
            Assert.Single(Rows(editor._tableQueries));
            editor._tableQueries.selectCell(0, 2);
            editor._tableQueries.chooseToolbarCommand("Remove");
            editor._dialogBox.pushOK();
            Assert.Equal(0, PPRSettingQuery.getPersistencyQueryManager(_session).getPersistencyQueryListFor(_session, "RemoteFile", 1).size());
            Assert.Equal(6, Rows(List(widget)).Length);
        }

        // A save form opened with a register id that holds no criteria (or none) shows an error and has nothing to apply.
        [Theory]
        [InlineData("/RegisterId=none-such", "unknown_register_id")]
        [InlineData("", "no_register_id")]
        public void SaveWithoutRegisteredCriteriaShowsAnError(string register, string key)
        {
            PPRPersistencyQueryController editor = (PPRPersistencyQueryController)CATDialogBuilder.open(_session, "PPRPersistencyQueryForm", "Action=Save/AdapterID=RemoteFile/QueryType=1" + register);
            CATPPRWidgetError error = Assert.IsType<CATPPRWidgetError>(CATDocumentManager.getDocumentManager(_session).getErrorsShown().lastElement());
            Assert.Equal(key, error.getKey());
            Assert.False(editor._dialogBox.getOKEnable());
        }

        // FindIn, offered by the query tabs on a folder of the results, opens a query in that folder (the
        // list gains it) whose results are only the folder's; its Remove command asks through the yes/no box and,
        // answered Yes, takes it out of the list.
        [Fact]
        public void FindInOnAFolderSearchesInItAndRemoveTakesItOut()
        {
            CATDialog widget = Open();
            RunPPRProcessControler query = SimpleQuery(widget, "DIRECTORY", "*");
            query._next.push();
            CATTable results = Results(query);
            results.sortColumn(0, true);
            Assert.Equal(new[] { "docs", "parts", "specs" }, Names(results));
            results.selectCell(0, 0);
            results.chooseCommand("PPR_Find");

            CATTable list = List(widget);
            Assert.Equal("UID/RemoteFile/all//docs.DIRECTORY?Nickname=docs", Rows(list)[6]);
            string[] keys = new string[7];
            list.getKeyModel().getKeys(0, keys);
            Assert.Equal("FavoriteQuery.gif", list.getKeyModel().getImage(keys[6], 0));
            RunPPRProcessControler findIn = Query(widget, 1);
            CriteriaZoneComponent form = (CriteriaZoneComponent)findIn.getChild("criteria");
            Assert.Equal("docs", form._tfContext.getText());
            form._cbEnvironment.choose("all");
            form._cbType.choose("DOCUMENT");
            form._tfCriteria.type("*");
            findIn._next.push();
            Assert.Equal(new[] { "notes.txt", "spec-a.txt", "spec-b.doc" }, Names(Results(findIn)).OrderBy(n => n));

            list.selectCell(6, 0);
            list.chooseCommand("PPRQueryListRemove");
            com.quavanex.PPRNBJdialog.PPRAskBox ask = Assert.IsType<com.quavanex.PPRNBJdialog.PPRAskBox>(CATDocumentManager.getDocumentManager(_session).getCurrentDialog());
            Assert.StartsWith("Remove the query UID/RemoteFile/", ask._message.getTitle());
            W<CATButton>(ask, "_yes").push();
            Assert.Equal(6, Rows(list).Length);
            Assert.Equal("PPRDoQueryWidget", CATDocumentManager.getDocumentManager(_session).getCurrentDocumentName());
        }

        // The query adapter's tree walker (named by its declaration, made by name as the object tree does)
        // gives the query root, whose children are the predefined and saved queries.
        [Fact]
        public void TheQueryTreeWalkerGivesTheQueryRoot()
        {
            Saved("My bolts", new PPRCriteria(1));
            string walkerClass = WSRegisterManager.getRegisterManager(_session).getTreeWalkerForAdapter(_session, "QueryAdapter");
            PPRTreeWalkerIF walker = (PPRTreeWalkerIF)java.lang.Class.forName(walkerClass).newInstance();
            PPRTreeNodeIF root = (PPRTreeNodeIF)walker.getRoot(_session, PortalUID.getPortalUID("UID/QueryAdapter/default/root.QUERYXMLDlg?Nickname=Queries"), null).nextElement();
            Assert.Equal("Queries", root.getLabel());
            java.util.Vector labels = new java.util.Vector();
            for (java.util.Enumeration e = root.getChildren(); e.hasMoreElements(); ) labels.addElement(((PPRTreeNodeIF)e.nextElement()).getLabel());
            Assert.Equal(new object[] { "Files by name", "Files by conditions", "Files by attribute list", "Files by identity card", "Documents by conditions", "Documents by attribute list", "My bolts" }, Enumerable.Range(0, labels.size()).Select(labels.elementAt));
        }
    }
}
