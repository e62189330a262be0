using System;
using System.Collections.Generic;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.exception;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using Xunit;

namespace BackEndTests
{
    /// <summary>The collaborative workspace store (007) through PPRAccessFactory: each test its own schema on the
    /// PostgreSQL server of the shipped settings (dropped after the test), the settings in a temporary first install
    /// root, the declaration files from the repository's resources/.</summary>
    public class Part007Tests : IDisposable
    {
        /// <summary>
        /// One work tree per process, shared by every test in this class.
        /// </summary>
        private static readonly string Work = Path.Combine(Path.GetTempPath(), "part007-" + Guid.NewGuid().ToString("N"));
        private static readonly string Settings = Path.Combine(Work, "resources", "settings");
        private static readonly CATEnvironment Env = MakeEnv();

        private static CATEnvironment MakeEnv()
        {
            CATEnvironment env = new CATEnvironment("part007");
            // The work tree comes before the shipped install, so the settings written there are
            // found before the shipped ones.
            env.setValue("CATInstallPath", Work + ";" + CATEnvironment.FindInstallPath());
            return env;
        }

        private sealed class User : CATIUser
        {
            private readonly string _id;
            public User(string id) { _id = id; }
            public string getUserID() { return _id; }
        }

        private static CATSession Session(string user)
        {
            // Making the session current matters for code that is handed no session, such as
            // dbConnect in Dispose.
            CATSession s = new CATSession(user, Env, user);
            CATSession.setCurrentSession(s);
            return s;
        }

        private readonly List<string> _schemas = new List<string>();

        /// <summary>The shipped settings with that implementation and schema (the later line wins).</summary>
        private static void WriteSettings(string implementation, string schema)
        {
            Directory.CreateDirectory(Settings);
            // The shipped settings are appended with, for example, "Implementation=Oracle" and
            // "Schema=part007_…". The appended lines are the later ones, so they take effect.
            File.WriteAllText(Path.Combine(Settings, "PPRAccess.properties"), File.ReadAllText(Path.Combine(CATEnvironment.FindInstallPath(), "resources", "settings", "PPRAccess.properties"))
                + "\nImplementation=" + implementation + "\nSchema=" + schema + "\n");
        }

        /// <summary>The access the setting names, on a schema of its own (or the one given), tables made.</summary>
        private PPRAccess Access(string implementation, string user = "alice", string schema = null)
        {
            // Only schemas made here are recorded. A schema passed in was recorded by the call
            // that made it, so Dispose drops each schema once.
            if (schema == null) _schemas.Add(schema = "part007_" + Guid.NewGuid().ToString("N"));
            WriteSettings(implementation, schema);
            // The factory reads the settings just written, so each access uses the implementation
            // and schema of its own call.
            PPRAccess access = PPRAccessFactory.getAccess(Session(user));
            // This also runs on a schema whose tables already exist, when a test passes one in.
            access.createTableandViews();
            return access;
        }

        public void Dispose()
        {
            foreach (string schema in _schemas)
            {
                // Every schema is dropped over JDBC, whatever implementation made it.
                WriteSettings("JDBC", schema);
                Session("alice");
                // IF EXISTS covers a schema that was recorded but never created. CASCADE takes the
                // tables and views with it.
                new dbConnect().executeUpdate("DROP SCHEMA IF EXISTS \"" + schema + "\" CASCADE");
            }
        }

        private static string WID(string name)
        {
            // The Guid suffix makes every id unique, so WID("home") twice gives two different ids.
            return PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + name + Guid.NewGuid().ToString("N"), "Workspace").ToString();
        }

        /// <summary>
        /// Each row is an ENOVMap keyed by "RichAtt:" attribute names.
        /// </summary>
        private static string Get(ENOVContainer rows, int i, string key) { return (string)((ENOVMap)rows.elementAt(i)).get(key); }

        private static List<string> Values(ENOVContainer rows, string key)
        {
            List<string> values = new List<string>();
            for (int i = 0; i < rows.size(); i++) values.Add(Get(rows, i, key));
            return values;
        }

        private const string Name = "RichAtt:Workspace_Name";
        private const string Id = "RichAtt:Workspace_ID";
        private const string DocName = "RichAtt:Document_Name";

        [Theory]
        [InlineData("JDBC", typeof(JDBCCalls), @"^\d{4}-\d{2}-\d{2}$", null)]
        [InlineData("Oracle", typeof(OracleJDBCCalls), @"^\d{2}-[A-Z][a-z]{2}-\d{4}$", "")]
        public void FactoryPicksTheImplementationThatCreatesWorkspacesAndTheHomeHierarchy(string implementation, Type type, string datePattern, string unmappedArg)
        {
            PPRAccess a = Access(implementation);
            Assert.IsType(type, a);
            Assert.True(a.testConnection());

            string home = a.CreateWorkspaceHomeIfNotExist("alice", WID("home"));
            // A user has one home. The second call ignores its new WID and returns the first home.
            Assert.Equal(home, a.CreateWorkspaceHomeIfNotExist("alice", WID("other")));
            string plans = a.CreateWS("Plans", "alice", new CATACL(), home, "12");
            string sub = a.CreateWSChildWithWID("Sub", "alice", new CATACL(), plans, WID("sub"), "13", "short", "long");
            // Type "7" is the admindefault root (see ClassificationRootsAreFixedStableAndFresh),
            // which getAllWorkspaceRoot("7") reads back below.
            string admin = a.CreateAdminFolder("Sys", "Administrator", WID("admin"), "7");

            ENOVMap row = a.getAllFromWorkspace(sub);
            Assert.Equal("Sub", a.getWNameFromWID(sub));
            Assert.Equal(plans, row.get("RichAtt:Workspace_Father"));
            Assert.Equal("short", a.getArgs(row, "WSHDESC"));
            Assert.Equal(unmappedArg, a.getArgs(row, "WURL"));
            Assert.Matches(datePattern, (string)row.get("RichAtt:Workspace_CreationDate"));
            // A null father lists the top-level workspaces: the admin folder and alice's home,
            // which is named after its user.
            Assert.Equal(new[] { "Sys", "alice" }, Values(a.getAllWSChild(null), Name));
            Assert.Equal(new[] { admin }, Values(a.getAllWorkspaceRoot("7"), Id));

            a.AddWSInWSHomeIfNotExist(home, sub);
            // The second add changes nothing, so Sub is listed only once below.
            a.AddWSInWSHomeIfNotExist(home, sub);
            Assert.True(a.IsWSExistInWSHome(home, sub));
            Assert.Equal(new[] { "Sub" }, Values(a.getWS_ChildFromWS_Father(home), Name));
            Assert.Equal(home, a.getWS_FatherFromWS_Child(sub, "alice"));
            // The father lookup is per owner, so bob gets null for alice's entry.
            Assert.Null(a.getWS_FatherFromWS_Child(sub, "bob"));
            a.DeleteWSHierarchy1entry(home, sub);
            Assert.False(a.IsWSExistInWSHome(home, sub));

            string web = a.CreateWSWK("Web", "alice", new CATACL(), "http://127.0.0.1/x", "web.png", home);
            Assert.Equal(web, a.getWIDFromURLOWnerID("http://127.0.0.1/x", "alice"));
            Assert.Equal(web, a.getWIDWK("Web", home, "alice"));
            Assert.Equal(new[] { "Web" }, Values(a.getAllWSWK("alice", null), Name));
            Assert.Equal("web.png", a.getAllFromWorkspaceWK(web).get("RichAtt:Workspace_Icon"));
        }

        [Fact]
        public void BothImplementationsWorkOnTheSameRows()
        {
            string ws = Access("JDBC").CreateWS("Shared", "alice", new CATACL(), null, "20");
            // _schemas[0] is the schema the JDBC access above made, so Oracle reads the same rows.
            PPRAccess oracle = Access("Oracle", schema: _schemas[0]);
            Assert.Equal("Shared", oracle.getWNameFromWID(ws));
            oracle.UpdateWSName(ws, "Renamed");
            Assert.Equal("Renamed", Access("JDBC", schema: _schemas[0]).getWNameFromWID(ws));
        }

        [Fact]
        public void EachOracleAccessKeepsItsOwnConnection()
        {
            PPRAccess one = Access("Oracle");
            // The settings file now names the second schema. The first access still works on its
            // own, which shows it keeps the connection it made when created.
            PPRAccess two = Access("Oracle");
            one.CreateWS("Only in one", "alice", new CATACL(), null, "20");
            Assert.Equal(1, one.getAllWS("Only in one", "alice").size());
            Assert.Equal(0, two.getAllWS("Only in one", "alice").size());
        }

        [Fact]
        public void WorkspaceQueriesFindByTypeNameAndContent()
        {
            PPRAccess a = Access("JDBC");
            string ws = a.CreateWS("Plans", "alice", new CATACL(), null, "31");
            Assert.Equal(ws, a.getWIDFromTypeWorkspace("31", "alice"));
            Assert.Null(a.getWIDFromTypeWorkspace("31", "bob"));
            Assert.Equal(ws, a.getWIDFromWnameWcreator("Plans", "alice"));
            Assert.Equal(ws, a.WSExist(ws));
            Assert.Null(a.WSExist(WID("missing")));
            Assert.Null(a.getAllFromWorkspace(WID("missing")));

            // Empty means no child workspace and no document. Either one alone makes it non-empty.
            Assert.True(a.isWSEmpty(ws));
            string child = a.CreateWS("Child", "alice", new CATACL(), ws, "32");
            Assert.False(a.isWSEmpty(ws));
            a.CreateDoc(null, "d.txt", null, child, "alice", null, "text/plain");
            Assert.False(a.isWSEmpty(child));
        }

        [Fact]
        public void DocumentsAreCreatedListedAndFoundByCriteria()
        {
            CATSession alice = Session("alice");
            PPRAccess a = Access("JDBC");
            string ws = a.CreateWS("Docs", "alice", new CATACL(), null, "40");
            string plan = a.CreateDoc(null, "plan.txt", "/p/plan.txt", ws, "alice", "in", "text/plain");
            string data = a.CreateDocBase(null, "data.bin", ws, "bob", "out", com.ms.vjsharp.lang.StringImpl.getBytes("contents"), "application/octet-stream");
            // "DOC3" is given as the id, so getAllFromDocument can find it by that id. The
            // metadata is joined with "\n", and the size is stored as the text "10".
            a.CreateDoc("DOC3", "image.png", "/p/image.png", ws, "alice", "in", "image/png", 10, new[] { "a=1", "b=2" });
            string wkb = a.CreateDocWkb(null, "link", "http://127.0.0.1/l", ws, "alice", "link.png", "in", "meta");

            // The listing holds every document kind, the link made by CreateDocWkb included. The
            // creator filter leaves only bob's.
            Assert.Equal(new[] { "data.bin", "image.png", "link", "plan.txt" }, Values(a.getDocsFromWSID(ws), DocName));
            Assert.Equal(new[] { "data.bin" }, Values(a.getDocsFromWSID(ws, "bob"), DocName));
            Assert.Equal(4, a.getDIDFromContain(ws).size());
            Assert.Equal("contents", a.getContentFromDocument(data));
            // A document made without content gives null, not an empty string.
            Assert.Null(a.getContentFromDocument(plan));
            Assert.Equal("plan.txt", a.getNameDocFromDID(plan));
            Assert.Equal(ws, a.getWSFatherIDWithDID(plan));
            Assert.True(a.isDocExist("plan.txt", ws));
            Assert.False(a.isDocExist("plan.txt", WID("other")));
            Assert.True(a.isDocExist(plan));
            ENOVContainer image = a.getAllFromDocument("DOC3");
            Assert.Equal("a=1\nb=2", Get(image, 0, "RichAtt:Document_Metadata"));
            Assert.Equal("10", Get(image, 0, "RichAtt:Document_Size"));
            Assert.Equal("link.png", Get(a.getAllFromDocumentWkb(wkb), 0, "RichAtt:Document_Icon"));

            PPRCriteria byName = new PPRCriteria(PPRCriteria.SIMPLE);
            // * is the wildcard, so "*.txt" matches plan.txt but not the link or the binary.
            byName.setSearchString("*.txt");
            Assert.Equal(new[] { "plan.txt" }, Values(a.getDocsFromWSIDWithCriteria(ws, byName), DocName));
            PPRCriteria byConditions = new PPRCriteria(PPRCriteria.SIMPLE_LIST);
            // With OR, either condition is enough. A raw column name (DCREATOR) and a RichAtt name
            // are both accepted.
            byConditions.setMultiOperator("OR");
            byConditions.addCondition(new PPRCriteriaCondition("DCREATOR", "=", "bob"));
            byConditions.addCondition(new PPRCriteriaCondition("RichAtt:Document_MimeType", "like", "image*"));
            Assert.Equal(new[] { "data.bin", "image.png" }, Values(a.getDocsFromWSIDWithCriteria(ws, byConditions), DocName));
            PPRCriteria unknown = new PPRCriteria(PPRCriteria.SIMPLE_LIST);
            unknown.addCondition(new PPRCriteriaCondition("NoSuchAttribute", "=", "x"));
            // An unknown attribute is refused with IllegalArgumentException.
            Assert.Throws<java.lang.IllegalArgumentException>(() => a.getDocsFromWSIDWithCriteria(ws, unknown));

            string mine = a.CreateWS("Default", "alice", new CATACL(), null, "41");
            // The user default folder is found by the type "41": the workspace alice made just
            // above with that type.
            string doc = a.CreateDocDefaultUserFolder(null, "default.txt", null, "41", alice, "in", "text/plain");
            Assert.Equal(mine, a.getWSFatherIDWithDID(doc));
            // There is no administrator workspace of type "41".
            java.lang.Exception e = Assert.Throws<java.lang.Exception>(() => a.CreateDocDefaultAdminFolder("x", null, "41", "in", "text/plain"));
            Assert.Equal("Default Folder not found", e.getMessage());
        }

        [Fact]
        public void UpdatesChangeNamesPathsFlagsAndAcl()
        {
            PPRAccess a = Access("JDBC");
            string father = a.CreateWS("Father", "alice", new CATACL(), null, "50");
            string ws = a.CreateWS("Old", "alice", new CATACL(), father, "51");
            string doc = a.CreateDoc(null, "a.txt", "/a", ws, "alice", "in", "text/plain");

            // A workspace can be renamed by its father and its old name, without its own id.
            a.UpdateWSNamewithWidFather(father, "Old", "New");
            Assert.Equal("New", a.getWNameFromWID(ws));
            a.UpdateWorkspace(ws, "Newer", "s", "l");
            a.lockWS(ws, "lock");
            CATACL acl = new CATACL();
            acl.grant("carol", new CATSecurityToken("Read"));
            a.UpdateWSACL(ws, acl);
            ENOVMap row = a.getAllFromWorkspace(ws);
            // The ACL is stored as user:token text, here "carol:Read".
            Assert.Equal(new object[] { "Newer", "s", "l", "lock", "carol:Read" },
                new[] { row.get(Name), row.get("RichAtt:Workspace_ShortDescription"), row.get("RichAtt:Workspace_LongDescription"), row.get("RichAtt:Workspace_Lock"), row.get("RichAtt:Workspace_ACL") });

            a.UpdateDocName(doc, "b.txt");
            a.UpdateDocPath(doc, "/b");
            a.UpdateDocCheckOut(doc, "out");
            ENOVContainer d = a.getAllFromDocument(doc);
            Assert.Equal(new[] { "b.txt", "/b", "out" }, new[] { Get(d, 0, DocName), Get(d, 0, "RichAtt:Document_Path"), Get(d, 0, "RichAtt:Document_Check") });
        }

        [Fact]
        public void DeletesRemoveTreesDocumentsAndReportWhatIsMissing()
        {
            PPRAccess a = Access("JDBC");
            string root = a.CreateWS("Root", "alice", new CATACL(), null, "60");
            string c1 = a.CreateWS("C1", "alice", new CATACL(), root, "61");
            string c2 = a.CreateWS("C2", "alice", new CATACL(), c1, "62");
            string deep = a.CreateDoc(null, "deep.txt", null, c2, "alice", null, "text/plain");
            // getAllChildren reaches grandchildren: c1 comes first, then c2.
            Assert.Equal(new object[] { c1, c2 }, new[] { a.getAllChildren(root).elementAt(0), a.getAllChildren(root).elementAt(1) });

            // The whole tree under the type "60" workspace goes, including documents two levels
            // down.
            a.deleteContainDefaultUserWS("60");
            Assert.Null(a.WSExist(root));
            Assert.Null(a.WSExist(c2));
            Assert.False(a.isDocExist(deep));
            // The tree is gone, so the second call finds no type "60" folder.
            java.lang.Exception notFound = Assert.Throws<java.lang.Exception>(() => a.deleteContainDefaultUserWS("60"));
            Assert.Equal("Default Folder not found", notFound.getMessage());

            string ws = a.CreateWS("Docs", "alice", new CATACL(), null, "63");
            string kept = a.CreateDoc(null, "kept.txt", null, ws, "alice", null, "text/plain");
            string gone = a.CreateDoc(null, "gone.txt", "/g", ws, "alice", null, "text/plain");
            string wkb = a.CreateDocWkb(null, "link", "/l", ws, "alice", null, null, null);
            // deleteContain only unlinks the document from ws. The document itself still exists by
            // its id.
            a.deleteContain(ws, kept);
            Assert.True(a.isDocExist(kept));
            Assert.False(a.isDocExist("kept.txt", ws));
            a.deleteDoc(ws, "gone.txt", "/g");
            a.deleteContainWbk(ws, wkb);
            Assert.False(a.isDocExist(gone));
            Assert.False(a.isDocExist(wkb));
            a.deleteDocWithDID(kept);
            Assert.False(a.isDocExist(kept));

            WkAccessException missingWs = Assert.Throws<WkAccessException>(() => a.deleteWS(WID("missing")));
            Assert.Equal("WorkspaceNotFound", missingWs.getKey());
            WkAccessException missingDoc = Assert.Throws<WkAccessException>(() => a.deleteDocWithDID("no such document"));
            Assert.Equal("DocumentNotFound", missingDoc.getKey());
        }

        [Fact]
        public void GenericGetSelectsColumnsWithConditionsAndRefusesUnknownNames()
        {
            PPRAccess a = Access("JDBC");
            string ws = a.CreateWS("Plans", "alice", new CATACL(), null, "70");
            a.CreateWS("Other", "bob", new CATACL(), null, "70");
            // Conditions and columns accept raw column names (WID, WCREATOR) or RichAtt names. The
            // rows come back keyed by RichAtt names, with only the two columns asked for.
            ENOVContainer rows = a.genericGet("workspace", new[] { new ENOVCondition("WCREATOR", "=", "alice"), new ENOVCondition(Name, "like", "Pl*") }, new[] { "WID", Name });
            Assert.Equal(1, rows.size());
            Assert.Equal(ws, Get(rows, 0, Id));
            Assert.Equal(2, ((ENOVMap)rows.elementAt(0)).size());
            // Table names ignore case. Null conditions and null columns give every row and every
            // column.
            Assert.Equal(2, a.genericGet("WORKSPACE", null, null).size());
            string big = a.CreateDoc(null, "big.txt", null, ws, "alice", null, "text/plain", 10, null);
            a.CreateDoc(null, "small.txt", null, ws, "alice", null, "text/plain", 2, null);
            // Size compares as a number: 10 > 5 passes, 2 does not. As text, "10" would sort
            // before "5".
            Assert.Equal(new[] { big }, Values(a.genericGet("DOCUMENT", new[] { new ENOVCondition("RichAtt:Document_Size", ">", "5") }, new[] { "DID" }), "RichAtt:Document_ID"));

            // An unknown table, a column holding SQL text and an operator with extra words are
            // each refused with IllegalArgumentException.
            Assert.Throws<java.lang.IllegalArgumentException>(() => a.genericGet("USERS", null, null));
            Assert.Throws<java.lang.IllegalArgumentException>(() => a.genericGet("WORKSPACE", null, new[] { "WID; DROP TABLE WORKSPACE" }));
            Assert.Throws<java.lang.IllegalArgumentException>(() => a.genericGet("WORKSPACE", new[] { new ENOVCondition("WID", "= 1 OR", "x") }, null));
        }

        [Fact]
        public void FolderTreesAreBuiltOnceFromTheDeclarationFile()
        {
            PPRAccess a = Access("JDBC", "Administrator");
            a.CreateContentAdmin();
            // "0" is the root category, so the administrator's home is the workspace of type "0".
            string adminHome = a.getWIDFromTypeWorkspace("0", "Administrator");
            Assert.Equal(new[] { "Sys#Workspace#Folder.Network", "Sys#Workspace#Folder.Projects" }, Values(a.getAllWSChild(adminHome), Name));
            string adminProjects = a.getWIDFromWnameWcreator("Sys#Workspace#Folder.Projects", "Administrator");
            Assert.Equal(new[] { "Sys#Workspace#Folder.Drawings" }, Values(a.getAllWSChild(adminProjects), Name));
            ENOVContainer readMe = a.getDocsFromWSID(adminProjects);
            // Documents from the declaration file get a path of the form
            // UID/Workspace/default/<name>.Document.
            Assert.Equal(new[] { "Sys#Workspace#Document.ReadMe", "UID/Workspace/default/ReadMe.Document", "text/plain" },
                new[] { Get(readMe, 0, DocName), Get(readMe, 0, "RichAtt:Document_Path"), Get(readMe, 0, "RichAtt:Document_MimeType") });

            CATSession alice = Session("alice");
            string home = a.CreateWorkspaceHomeIfNotExist("alice", WID("home"));
            new FolderCreationUtils("alice").createUserContent(alice, home);
            Assert.Equal(new[] { "Favorites", "My projects" }, Values(a.getAllWSChild(home), Name));
            string projects = a.getWIDFromWnameWcreator("My projects", "alice");
            Assert.Equal(new[] { "Read me" }, Values(a.getDocsFromWSID(projects), DocName));
            // SKETCH and drawing resolve to the same root number. alice's workspace of that type
            // is Drawings.
            int drawings = FolderClassificationUtils.getInstance(alice).getRootForType("SKETCH");
            Assert.Equal(drawings, FolderClassificationUtils.getInstance(alice).getRootForType("drawing"));
            Assert.Equal("Drawings", a.getWNameFromWID(a.getWIDFromTypeWorkspace("" + drawings, "alice")));

            // Rows are counted before a second run, and the second run must add none.
            int count = a.genericGet("WORKSPACE", null, null).size() + a.genericGet("DOCUMENT", null, null).size();
            a.CreateContentAdmin();
            new FolderCreationUtils("alice").createUserContent(alice, home);
            new FolderCreationUtils("Administrator").createUserContent(alice, home);
            Assert.Equal(count, a.genericGet("WORKSPACE", null, null).size() + a.genericGet("DOCUMENT", null, null).size());
        }

        [Fact]
        public void ClassificationRootsAreFixedStableAndFresh()
        {
            FolderClassificationUtils roots = FolderClassificationUtils.getInstance(Session("alice"));
            // These category numbers are fixed: root 0, userdefault 1, Network 2, admindefault 7,
            // mysession 9.
            Assert.Equal(new[] { 0, 1, 2, 7, 9 }, new[] { roots.getRootForCategory("root"), roots.getRootForCategory("userdefault"), roots.getRootForCategory("Network"), roots.getRootForCategory("admindefault"), roots.getRootForCategory("mysession") });

            string category = "Category" + Guid.NewGuid().ToString("N");
            // New categories are numbered from 10 up. Names ignore case, and each distinct name
            // gets its own number.
            int fresh = roots.declareCategory(category);
            Assert.True(fresh >= 10);
            Assert.Equal(fresh, roots.declareCategory(category.ToUpperInvariant()));
            Assert.NotEqual(fresh, roots.declareCategory(category + "2"));

            string type = "Type" + Guid.NewGuid().ToString("N");
            Assert.Equal(-1, roots.getRootForType(type));
            // A type keeps the first number it is given, so 42 then 50 stays 42. An undeclared
            // type or a null type gives -1.
            Assert.Equal(42, roots.declareType(type, 42));
            Assert.Equal(42, roots.declareType(type, 50));
            Assert.Equal(-1, roots.declareType(null));

            // The counter file lives in the shared settings folder, so it is saved here and
            // restored in finally for the other tests.
            string counter = Path.Combine(Settings, "FavoritesAvailableRoot.properties");
            string saved = File.Exists(counter) ? File.ReadAllText(counter) : null;
            // With a NextRoot that is not a number, a type without a given number cannot be
            // numbered and gets -1.
            File.WriteAllText(counter, "NextRoot=unreadable\n");
            try
            {
                Assert.Equal(-1, roots.declareType("Unnumbered" + Guid.NewGuid().ToString("N")));
            }
            finally
            {
                if (saved == null) File.Delete(counter); else File.WriteAllText(counter, saved);
            }
        }

        [Fact]
        public void ReadChecksFollowOwnerAclAndTheDocumentsFolder()
        {
            PPRAccess a = Access("JDBC");
            // An empty ACL lets anyone read, which is why bob can read Open.
            string open = a.CreateWS("Open", "alice", new CATACL(), null, "80");
            string closed = a.CreateWS("Closed", "alice", new CATACL(), null, "81");
            CATACL acl = new CATACL();
            acl.grant("carol", new CATSecurityToken("Read"));
            a.UpdateWSACL(closed, acl);
            string doc = a.CreateDoc(null, "secret.txt", null, closed, "alice", null, "text/plain");

            CATSession alice = Session("alice"), bob = Session("bob"), carol = Session("carol");
            PortalUID closedUid = PortalUID.getPortalUID(closed);
            // The owner reads Closed without an ACL entry, carol reads it through hers, and bob
            // has neither. A missing workspace is never readable.
            Assert.True(ENOVACLUtils.canUserReadWorkspace(alice, closedUid));
            Assert.True(ENOVACLUtils.canUserReadWorkspace(carol, closedUid));
            Assert.False(ENOVACLUtils.canUserReadWorkspace(bob, closedUid));
            Assert.True(ENOVACLUtils.canUserReadWorkspace(bob, PortalUID.getPortalUID(open)));
            Assert.False(ENOVACLUtils.canUserReadWorkspace(alice, PortalUID.getPortalUID(WID("missing"))));

            PortalUID docUid = PortalUID.getPortalUID(doc);
            // A document follows the ACL of the folder it is in.
            Assert.False(ENOVACLUtils.canUserReadWorkspaceElement(bob, docUid));
            Assert.True(ENOVACLUtils.canUserReadWorkspaceElement(carol, docUid));
            // A uid whose type is not a workspace element is never readable.
            Assert.False(ENOVACLUtils.canUserReadWorkspaceElement(alice, PortalUID.getPortalUID("Workspace", "default", "Other#1", "Other")));

            // Only the workspaces bob may read are returned, so Closed is left out.
            Assert.Equal(new[] { "Open" }, Values(a.GetAllWSAuthorized(new User("bob")), Name));
            Assert.True(a.IsWSAuthorized(new User("carol"), closed));
            Assert.False(a.IsWSAuthorized(new User("bob"), closed));
        }
    }
}
