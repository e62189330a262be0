using System;
using System.IO;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNUIQuery.list;
using com.quavanex.PPRNUIQuery.model.table;
using com.quavanex.PPRNUIQuery.persistency;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 014: the saved-query editor ("PPRPersistencyQueryForm"): a query form registers its criteria,
    /// the editor opened with Action=Save adds it as a new query, the user renames it and clicks OK, and the query is
    /// stored by the saved-query server; behind the licence check, which the licence stand-in refuses.</summary>
    public class Part014Tests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "p014-" + Guid.NewGuid().ToString("N"));
        private readonly CATSession _session;

        public Part014Tests()
        {
            Directory.CreateDirectory(_root);
            foreach ((string name, Func<CATServer> make) in BackEnd.Portal.Servers) CATServerManager.register(name, make);
            CATEnvironment env = new CATEnvironment("p014");
            env.setValue("CATInstallPath", _root + ";" + CATEnvironment.FindInstallPath());
            _session = new CATSession(Guid.NewGuid().ToString("N"), env, "alice");
            CATSession.setCurrentSession(_session);
        }

        public void Dispose() { try { Directory.Delete(_root, true); } catch (IOException) { } }

        public class Listener
        {
            public int Saves;
            public void onSave(CATDialog d, CATNotification n, object data) { Saves++; }
        }

        private PPRPersistencyQueryController Editor(string document)
        {
            CATFrame top = new CATFrame();
            top.setSession(_session);
            PPRPersistencyQueryController c = new PPRPersistencyQueryController(top, "PPRPersistencyQueryForm");
            c._dialogBox = new CATDialogBox(c, "_dialogBox", "PPRPersistencyQueryForm");
            c._lblAttrName = new CATLabel(c, "_lblAttrName");
            c._tfAttrValue = new CATTextField(c, "_tfAttrValue");
            c._btSet = new CATButton(c, "_btSet");
            c._tableQueries = new CATTable(c, "_tableQueries");
            c.onCreate(c, new CATNotification(), null);
            Assert.False(c.checkProductLicense("W3N.prd"));
            CATDocumentManager.getDocumentManager(c).stack("PPRPersistencyQueryForm", document);
            c.onDocumentChanged(c, new CATNotification(), null);
            return c;
        }

        // Job: save a query. The registered criteria become a new query named "DefaultName"; renamed and confirmed
        // with OK, the query is stored (with its criteria) for the user, the save is announced on the hookup and
        // the editor closes.
        [Fact]
        public void SavedQueryIsStoredUnderItsNewName()
        {
            PPRCriteria criteria = new PPRCriteria(1);
            criteria.setSearchString("*.CATPart");
            criteria.setAdapter("RemoteFile");
            string registerId = "w" + Guid.NewGuid().ToString("N");
            PPRPersistencyQueryController.register(registerId, criteria);
            Listener listener = new Listener();
            CATHookup.getHookup(_session).addCallback(PPRPersistencyQueryController.getSaveNotification(), listener, "onSave", null);

            PPRPersistencyQueryController c = Editor("Action=Save/AdapterID=RemoteFile/QueryType=1/RegisterId=" + registerId);
            Assert.Equal("DefaultName", c._tfAttrValue.getText());
            Assert.True(c._dialogBox.getOKEnable());

            c._tfAttrValue.setText("  My parts ");
            c.onButtonSet(c._btSet, new CATNotification(), null);
            c.onOK(c, new CATNotification(), null);

            java.util.Vector saved = PPRSettingQuery.getPersistencyQueryManager(_session).getPersistencyQueryListFor(_session, "RemoteFile", 1);
            Assert.Equal(1, saved.size());
            PPRPersistencyQuery q = (PPRPersistencyQuery)saved.elementAt(0);
            Assert.Equal("My parts", q.getQueryName());
            Assert.Equal("alice", q.getUserName());
            Assert.Equal("*.CATPart", q.getCriteria().getSearchString());
            Assert.True(File.Exists(Path.Combine(_root, "resources", "settings", "PPRPersistencyQuery.properties")));
            Assert.Equal(1, listener.Saves);
            Assert.Null(CATDocumentManager.getDocumentManager(c).getCurrentDocumentName());
            Assert.Null(PPRPersistencyQueryController.getRegisteredCriteria(registerId));
        }

        // A register id is consumed once: opening the save form again with it (or with none) shows an error and
        // leaves nothing to apply.
        [Theory]
        [InlineData("/RegisterId=none-such", "unknown_register_id")]
        [InlineData("", "no_register_id")]
        public void SaveWithoutRegisteredCriteriaShowsAnError(string register, string key)
        {
            PPRPersistencyQueryController c = Editor("Action=Save/AdapterID=RemoteFile/QueryType=1" + register);
            CATPPRWidgetError error = Assert.IsType<CATPPRWidgetError>(CATDocumentManager.getDocumentManager(c).getErrorsShown().lastElement());
            Assert.Equal(key, error.getKey());
            Assert.False(c._dialogBox.getOKEnable());
        }
    
        public class Opener
        {
            public object Opened;
            public void onHookup(CATDialog d, CATNotification n, object data) { Opened = ((PPRQueryHookupNotification)n).getObject(); }
        }

        // Job: the query list shows the predefined queries of the group QuerySettings, then the user's saved
        // queries, each by its tag with its kind's icon; a click on a row asks (through the hookup) to open it.
        [Fact]
        public void QueryListShowsPredefinedAndSavedQueriesAndOpensOne()
        {
            Directory.CreateDirectory(Path.Combine(_root, "resources", "settings"));
            File.WriteAllText(Path.Combine(_root, "resources", "settings", "PPRSettingQuery.properties"),
                "QuerySettings.Queries=q1\nq1.Tag=All parts\nq1.Type=1\nq1.XMLDlg=SimpleCriteriaForm\n");
            PPRPersistencyQuery mine = new PPRPersistencyQuery();
            mine.setId("s1");
            mine.setAdapterId("RemoteFile");
            mine.setUsername("alice");
            mine.setQueryName("My bolts");
            mine.setCriteria(new PPRCriteria(1));
            PPRSettingQuery.getPersistencyQueryManager(_session).store(mine);
            Opener opener = new Opener();
            CATHookup.getHookup(_session).addCallback(new PPRQueryHookupNotification(null, "openQuery"), opener, "onHookup", null);

            CATFrame top = new CATFrame();
            top.setSession(_session);
            PPRQueryListController list = new PPRQueryListController(top, "QueryListWidget");
            list._tableQueryDef = new CATTable(list, "_tableQueryDef");
            list.onCreate(list, new CATNotification(), null);

            CATKeyTableModel model = list._tableQueryDef.getKeyModel();
            Assert.Equal(2, model.getKeyCount());
            string[] keys = new string[2];
            model.getKeys(0, keys);
            Assert.Equal(new[] { "All parts", "My bolts" }, new[] { model.getCell(keys[0], 0), model.getCell(keys[1], 0) });
            Assert.Equal(new[] { "PredefinedQuery.gif", "SaveQuery.gif" }, new[] { model.getImage(keys[0], 0), model.getImage(keys[1], 0) });

            list._tableQueryDef.setSelectedKeys(new[] { keys[1] });
            list.onCellAction(list._tableQueryDef, new CATNotification(), null);
            Assert.Equal(keys[1], opener.Opened.ToString());
            Assert.Equal("s1", ((PortalUID)opener.Opened).getID());
        }
}
}
