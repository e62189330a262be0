using System;
using System.IO;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNUIBaseTree;
using com.quavanex.PPRNUIBaseTree.command;
using com.quavanex.PPRNUIBaseTree.notification;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 009: the remote-file base tree (its roots bookmarked in the favourites store), its "Add New Root"
    /// dialog and "Set as root" command reaching the tree through the session hookup, and the settings-repository
    /// editor, driven through the widgets' callbacks by name as the toolkit calls them.</summary>
    [Collection("Portal")]
    public class Part009Tests : IDisposable
    {
        private static readonly string Repo = CATEnvironment.FindInstallPath();
        private readonly string _work = Path.Combine(Path.GetTempPath(), "p009-" + Guid.NewGuid().ToString("N"));
        private readonly string _schema = "part009_" + Guid.NewGuid().ToString("N");
        private readonly fileserver.FileServer _files;
        private readonly CATEnvironment _env;

        /// <summary>The portal (Portal.register: the RemoteFile service, the favourites store) over a file server on a
        /// folder of nested directories; the store's tables in a schema of their own.</summary>
        public Part009Tests()
        {
            string files = Path.Combine(_work, "files");
            Directory.CreateDirectory(Path.Combine(files, "projects", "wheel"));
            Directory.CreateDirectory(Path.Combine(files, "projects", "axle"));
            File.WriteAllText(Path.Combine(files, "projects", "plan.txt"), "plan");
            File.WriteAllText(Path.Combine(files, "readme.txt"), "readme");
            _files = new fileserver.FileServer(files, Part004Tests.FreePort(), "demo", "demo");
            _files.Start();
            string settings = Path.Combine(_work, "install", "resources", "settings");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "PPRSettingAdapter.properties"), "RemoteFile.Port=" + _files.Port + "\n");
            File.WriteAllText(Path.Combine(settings, "PPRAccess.properties"), File.ReadAllText(Path.Combine(Repo, "resources", "settings", "PPRAccess.properties")) + "\nSchema=" + _schema + "\n");
            _env = new CATEnvironment("p009" + Guid.NewGuid().ToString("N"));
            _env.setValue("CATInstallPath", Path.Combine(_work, "install") + ";" + Repo);
            _env.setValue("CATUser", "demo");
            _env.setValue("CATPassword", "demo");
            BackEnd.Portal.register(_env);
        }

        public void Dispose()
        {
            Session("alice");
            new dbConnect().executeUpdate("DROP SCHEMA IF EXISTS \"" + _schema + "\" CASCADE");
            CATSession.setCurrentSession(null);
            _files.Stop();
            try { Directory.Delete(_work, true); } catch (IOException) { }
        }

        private CATSession Session(string user)
        {
            CATSession session = new CATSession(Guid.NewGuid().ToString("N"), _env, user);
            CATSession.setCurrentSession(session);
            return session;
        }

        private static BaseTreeController Tree(CATSession session) { return (BaseTreeController)CATDialogBuilder.open(session, "PPRBaseTree", null); }

        /// <summary>The labels the tree shows under an expanded key.</summary>
        private static string[] Shown(CATTree tree, string key)
        {
            java.util.Vector keys = tree.getShownChildren(key);
            string[] labels = new string[keys.size()];
            for (int i = 0; i < labels.Length; i++) labels[i] = tree.getLabel(keys.elementAt(i));
            return labels;
        }

        private static string Key(CATTree tree, string key, string label)
        {
            java.util.Vector keys = tree.getShownChildren(key);
            for (int i = 0; i < keys.size(); i++) if (tree.getLabel(keys.elementAt(i)) == label) return (string)keys.elementAt(i);
            return null;
        }

        // The tree shows the user's folder of roots with the default root (bookmarked in the favourites store
        // on a first run), and expanding a root and a folder shows their folders and files by name; a second session
        // of the user finds the same root in the store.
        [Fact]
        public void TreeShowsTheUsersRootsAndExpandsFolders()
        {
            CATTree tree = Tree(Session("demo"))._tree;
            string root = (string)tree.getRoot();
            Assert.Equal("Remote File Place", tree.getLabel(root));
            Assert.Equal(new[] { "Remote File Tree" }, Shown(tree, root));
            string files = Key(tree, root, "Remote File Tree");
            tree.expandKey(files);
            Assert.Equal(new[] { "projects", "readme.txt" }, Shown(tree, files));
            string projects = Key(tree, files, "projects");
            tree.expandKey(projects);
            Assert.Equal(new[] { "axle", "wheel", "plan.txt" }, Shown(tree, projects));
            Assert.Equal(files, ((AdapterTreeModel)tree.getKeyModel()).getFatherKey(projects));

            CATTree again = Tree(Session("demo"))._tree;
            Assert.Equal(root, again.getRoot());
            Assert.Equal(new[] { "Remote File Tree" }, Shown(again, root));
        }

        // "Add New Root" in the context menu of the folder of roots opens its dialog; Check path says the
        // typed folder is one of the adapter's, Add bookmarks it under its name and closes the dialog, and the tree
        // shows the new root with its content; the next session of the user reads it back from the store.
        [Fact]
        public void AddNewRootThroughItsDialogAddsABookmarkedRoot()
        {
            CATSession session = Session("demo");
            CATTree tree = Tree(session)._tree;
            tree.chooseNodeCommand("Remote File Place", "AddNewRoot");
            BaseTreeAddNewRoot add = (BaseTreeAddNewRoot)CATDocumentManager.getDocumentManager(session).getCurrentDialog();
            add._pathvalue.type("/projects");
            add._namevalue.type("Work");
            ((CATButton)add.getChild("check")).push();
            Assert.Equal("Path found: /projects", add._checkLabel.getTitle());
            ((CATButton)add.getChild("add")).push();

            Assert.Equal("PPRBaseTree", CATDocumentManager.getDocumentManager(session).getCurrentDocumentName());
            string root = (string)tree.getRoot();
            Assert.Equal(new[] { "Remote File Tree", "Work" }, Shown(tree, root));
            tree.expandKey("Work");
            Assert.Equal(new[] { "axle", "wheel", "plan.txt" }, Shown(tree, Key(tree, root, "Work")));
            Assert.Equal(new[] { "Remote File Tree", "Work" }, Shown(Tree(Session("demo"))._tree, root));
        }

        // Check path on a folder the adapter doesn't have says so, and Cancel closes the dialog without a new root.
        [Fact]
        public void CheckPathSaysAMissingFolderIsNotFoundAndCancelAddsNothing()
        {
            CATSession session = Session("demo");
            CATTree tree = Tree(session)._tree;
            tree.chooseNodeCommand("Remote File Place", "AddNewRoot");
            BaseTreeAddNewRoot add = (BaseTreeAddNewRoot)CATDocumentManager.getDocumentManager(session).getCurrentDialog();
            add._pathvalue.type("/projects/none");
            ((CATButton)add.getChild("check")).push();
            Assert.Equal("Path not found: /projects/none", add._checkLabel.getTitle());
            ((CATButton)add.getChild("cancel")).push();
            Assert.Equal("PPRBaseTree", CATDocumentManager.getDocumentManager(session).getCurrentDocumentName());
            Assert.Equal(new[] { "Remote File Tree" }, Shown(tree, (string)tree.getRoot()));
        }

        // The roots are each user's own: another user gets his own folder with the default root only.
        [Fact]
        public void EachUserHasHisOwnRoots()
        {
            CATTree tree = Tree(Session("demo"))._tree;
            tree.expandKey("Remote File Tree");
            tree.chooseNodeCommand("projects", "SetAsRoot");
            CATTree other = Tree(Session("bob"))._tree;
            Assert.NotEqual(tree.getRoot(), other.getRoot());
            Assert.Equal(new[] { "Remote File Tree" }, Shown(other, (string)other.getRoot()));
            Assert.Equal(new[] { "Remote File Tree", "projects" }, Shown(tree, (string)tree.getRoot()));
        }

        /// <summary>The labels the tree shows under an expanded node of its node model.</summary>
        private static string[] ShownNodes(CATTree tree, object node)
        {
            java.util.Vector nodes = tree.getShownChildren(node);
            string[] labels = new string[nodes.size()];
            for (int i = 0; i < labels.Length; i++) labels[i] = tree.getLabel(nodes.elementAt(i));
            return labels;
        }

        // The object tree shows the roots of BaseTreeUIProperties' RootList, each expanded by the tree
        // walker its adapter names: the RemoteFile root by the web-service walker (folders, then their content), the
        // query root by the query walker (the predefined queries shipped, then the user's saved queries).
        [Fact]
        public void ObjectTreeExpandsEachRootWithItsAdaptersWalker()
        {
            File.WriteAllText(Path.Combine(_work, "install", "resources", "settings", "PPRPersistencyQuery.properties"),
                "Ids=q1\nq1.Name=Plans\nq1.Adapter=RemoteFile\nq1.User=demo\nq1.Shared=false\n");
            CATTree tree = (CATTree)CATDialogBuilder.open(Session("demo"), "PPRObjectTree", null).getChild("objects");
            tree.expandKey("root");
            Assert.Equal(new[] { "Queries", "Remote File Tree" }, ShownNodes(tree, tree.getRoot()));
            tree.expandKey("Remote File Tree");
            tree.expandKey("projects");
            object projects = tree.getShownChildren(tree.getShownChildren(tree.getRoot()).elementAt(1)).elementAt(0);
            Assert.Equal(new[] { "axle", "wheel", "plan.txt" }, ShownNodes(tree, projects));
            tree.expandKey("Queries");
            Assert.Equal(new[] { "Files by name", "Files by conditions", "Files by attribute list", "Files by identity card", "Documents by conditions", "Documents by attribute list", "Plans" }, ShownNodes(tree, tree.getShownChildren(tree.getRoot()).elementAt(0)));
        }

        // A root of the RootList whose UID has no parameters is shown under the default label.
        [Fact]
        public void ObjectTreeShowsARootWithoutNicknameUnderTheDefaultLabel()
        {
            Directory.CreateDirectory(Path.Combine(_work, "install", "resources", "uiproperties"));
            File.WriteAllText(Path.Combine(_work, "install", "resources", "uiproperties", "BaseTreeUIProperties.xml"),
                "<UIProperties Name=\"BaseTreeUIProperties\"><List Name=\"RootList\"><Prop Name=\"UID/RemoteFile/default/root.DEFAULTTREEROOT\"/></List></UIProperties>");
            CATTree tree = (CATTree)CATDialogBuilder.open(Session("demo"), "PPRObjectTree", null).getChild("objects");
            tree.expandKey("root");
            Assert.Equal(new[] { "No Nickname" }, ShownNodes(tree, tree.getRoot()));
        }

        private sealed class Widget : PPRWidgetDialogContextIF
        {
            private readonly string _name;
            public Widget(string name) { _name = name; }
            public string getWidgetName() { return _name; }
        }

        // "Set as root" in the context menu of a directory of the tree sends the tree's notification
        // (the class its controller names, made with its parameters) on the session's hookup, and the widget adds the
        // directory as a root under its name: the tree shows it beside the default root, with its content.
        [Fact]
        public void SetAsRootAddsTheDirectoryAsARoot()
        {
            CATTree tree = Tree(Session("demo"))._tree;
            tree.expandKey("Remote File Tree");
            tree.chooseNodeCommand("projects", "SetAsRoot");

            string root = (string)tree.getRoot();
            Assert.Equal(new[] { "Remote File Tree", "projects" }, Shown(tree, root));
            string projects = Key(tree, root, "projects");
            Assert.Equal("DEFAULTTREEROOT", PortalUID.getPortalUID(projects).getType());
            tree.expandKey(projects);
            Assert.Equal(new[] { "axle", "wheel", "plan.txt" }, Shown(tree, projects));
        }

        // The commands' rules: Add New Root on exactly one "roottree" item (any case), Set as root on exactly one
        // "directory" item and, in a context, only in the widget BaseTreeWD; other IDs give no controller.
        [Theory]
        [InlineData("add", "UID/A/e/x.RootTree", null, true)]
        [InlineData("add", "UID/A/e/x.directory", null, false)]
        [InlineData("set", "UID/A/e/x.DIRECTORY", "BaseTreeWD", true)]
        [InlineData("set", "UID/A/e/x.directory", "OtherWD", false)]
        [InlineData("set", "UID/A/e/x.document", "BaseTreeWD", false)]
        public void CommandsAreOfferedOnTheirTypes(string command, string uid, string widget, bool offered)
        {
            PortalUID[] uids = { PortalUID.getPortalUID(uid) };
            PPRActionContext context = widget == null ? null : new PPRActionContext("portal", new Widget(widget));
            ActionRepSet reps = command == "add" ? new AddRootAdapter().getActionsOn(context, uids) : new SetAsRootAdapter().getActionsOn(context, uids);
            Assert.Equal(offered, reps != null);
            Assert.Null(new AddRootAdapter().getActionsOn(context, new[] { uids[0], uids[0] }));
        }

        [Fact]
        public void ControllersAnswerOnlyTheirAction()
        {
            PPRActionContext context = new PPRActionContext("portal", null);
            PortalUID[] uids = { PortalUID.getPortalUID("UID/A/e/x.roottree") };
            Assert.Equal("BaseTreeAddNewRootCmd", ((ActionCtrl)new AddRootController().getActionController(context, "AddNewRoot", uids)).getTarget());
            Assert.Null(new AddRootController().getActionController(context, "SetAsRoot", uids));
            Assert.Null(new SetAsRootController().getActionController(context, "SetAsRoot", new PortalUID[0]));
        }

        private static PPRTreeSettingRepositoryContent Editor(CATSession session)
        {
            return (PPRTreeSettingRepositoryContent)((CATUserDialog)CATDialogBuilder.open(session, "PPRTreeSettingRepositoryContent", null)).getController();
        }

        // The settings editor lists the repository's entries; the user sets an entry with its type, selects
        // its lock cell (the lock toggles and is written), saves the repository, types a value of the wrong type (refused
        // with a message) and deletes the entry by name.
        [Fact]
        public void SettingsEditorSetsSavesLocksAndDeletesEntries()
        {
            string saved = Path.Combine(Repo, "resources", "settings", "RootInfo.properties");
            bool existed = File.Exists(saved);
            try
            {
                PPRTreeSettingRepositoryContent editor = Editor(Session("alice"));
                Assert.Equal("TreeEnv / Administrator / RootInfo", editor._Title.getTitle());
                Assert.Same(editor, editor._Content.getModel());
                int before = editor.getRowCount();

                editor._Name.type("zz.MaxRoots");
                editor._Value.type("12");
                editor._ComboType.choose("integer");
                editor._ComboLock.choose("false");
                ((CATButton)editor._Frame.getChild("set")).push();
                int row = editor.getRowCount() - 1;
                Assert.Equal(before + 1, editor.getRowCount());
                Assert.Equal(new[] { "zz.MaxRoots", "integer", "", "12" }, new[] { editor.getCell(row, 0), editor.getCell(row, 1), editor.getCell(row, 2), editor.getCell(row, 3) });
                Assert.False(editor.getCheck(row, 2));

                editor._Name.type("");
                editor._Content.selectCell(row, 2);
                Assert.Equal("zz.MaxRoots", editor._Name.getText());
                Assert.Equal("integer", editor._ComboType.getSelection());
                Assert.True(editor.getCheck(row, 2));
                ((CATButton)editor._Frame.getChild("save")).push();
                Assert.Contains("zz.MaxRoots", File.ReadAllText(saved));

                editor._Value.type("many");
                ((CATButton)editor._Frame.getChild("set")).push();
                Assert.Equal("12", editor.getCell(row, 3));
                Assert.NotNull(editor._Frame.getChild("CATMessageBox"));

                ((CATButton)editor._Frame.getChild("delete")).push();
                Assert.Equal(before, editor.getRowCount());
                Assert.Equal("", editor._Name.getText());
            }
            finally
            {
                if (!existed) File.Delete(saved);
            }
        }
    }
}
