using System;
using System.Collections.Generic;
using System.Reflection;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.favorites;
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
    [Collection("Favorites")]
    public class Part009Tests
    {
        /// <summary>A favourites store that keeps its folders and bookmarks in memory (service "Favorites").</summary>
        public class Favorites : DispatchProxy
        {
            public readonly List<object[]> Bookmarks = new List<object[]>();
            public FolderInfo Folder;

            public class FolderInfo { public PortalUID Id; public string Name; }

            protected override object Invoke(MethodInfo m, object[] a)
            {
                switch (m.Name)
                {
                    case "getFolderRootInformation":
                        if (Folder == null) return null;
                        java.util.Hashtable info = new java.util.Hashtable();
                        info.put("RichAtt:Workspace_ID", Folder.Id.ToString());
                        info.put("RichAtt:Workspace_Name", Folder.Name);
                        return info;
                    case "createFolder":
                        Folder = new FolderInfo { Id = PortalUID.getPortalUID("Favorites", "default", "ws" + a[2], (string)a[3]), Name = (string)a[1] };
                        return Folder.Id;
                    case "bookmarkElement":
                        Bookmarks.Add(new object[] { ((PortalUID)a[1]).ToString(), a[2], ((PortalUID)a[3]).ToString() });
                        return true;
                    case "getDocsFromFatherID":
                        return new PortalUID[0];
                }
                throw new NotSupportedException(m.Name);
            }
        }

        private static Favorites Store()
        {
            FavoritesServiceIF store = DispatchProxy.Create<FavoritesServiceIF, Favorites>();
            CATServiceManager.register(FavoritesAccessFactory.SERVICE_NAME, store);
            return (Favorites)(object)store;
        }

        private static CATSession Session()
        {
            CATSession session = new CATSession(Guid.NewGuid().ToString("N"), new CATEnvironment("p009"), "alice");
            CATSession.setCurrentSession(session);
            return session;
        }

        private static BaseTreeController Tree(CATSession session)
        {
            CATFrame top = new CATFrame();
            top.setSession(session);
            BaseTreeController controller = new BaseTreeController(top, "BaseTreeWD");
            controller._tree = new CATTree(controller, "_tree");
            controller.onCreate(controller, new CATNotification(), null);
            return controller;
        }

        // Job 009-1/009-2: the user types a path and a name in "Add New Root" and clicks Add: the tree bookmarks the
        // new root under its workspace folder (made on first use, with the default root in it), redraws from its
        // root, and the dialog closes.
        [Fact]
        public void AddNewRootBookmarksTheRootUnderTheWorkspace()
        {
            Favorites store = Store();
            CATSession session = Session();
            BaseTreeController controller = Tree(session);
            AdapterTreeModel model = (AdapterTreeModel)controller._tree.getKeyModel();

            CATFrame top = new CATFrame();
            top.setSession(session);
            BaseTreeAddNewRoot add = new BaseTreeAddNewRoot(top, "BaseTreeAddNewRootCmd");
            add._pathvalue = new CATTextField(add, "_pathvalue");
            add._namevalue = new CATTextField(add, "_namevalue");
            add._pathvalue.setText("/data/projects");
            add._namevalue.setText("Projects");
            CATDocumentManager.getDocumentManager(add).stack("BaseTreeAddNewRootCmd", "");
            add.onAddButton(add, new CATNotification(), null);

            Assert.Equal("Remote File Place", store.Folder.Name);
            Assert.Equal(2, store.Bookmarks.Count);
            Assert.Equal(new object[] { store.Folder.Id.ToString(), "Remote File Tree", "UID/RemoteFile/default/root.DEFAULTTREEROOT?Nickname=Remote File Tree" }, store.Bookmarks[0]);
            Assert.Equal("Projects", store.Bookmarks[1][1]);
            PortalUID root = PortalUID.getPortalUID((string)store.Bookmarks[1][2]);
            Assert.Equal("/data/projects", root.getID());
            Assert.Equal("DEFAULTTREEROOT", root.getType());
            Assert.True(model.getRefreshedKeys().contains(model.getRootKey()));
            Assert.Null(CATDocumentManager.getDocumentManager(add).getCurrentDocumentName());
        }

        private sealed class Widget : PPRWidgetDialogContextIF
        {
            private readonly string _name;
            public Widget(string name) { _name = name; }
            public string getWidgetName() { return _name; }
        }

        // Job 009-3: "Set as root" is offered on one directory inside the base tree widget only; its controller
        // names the tree notification class and its parameters, and the notification built from them by class
        // name adds the directory as a root (with the directory's name) through the hookup.
        [Fact]
        public void SetAsRootAddsTheDirectoryAsARoot()
        {
            Favorites store = Store();
            CATSession session = Session();
            BaseTreeController controller = Tree(session);
            PortalUID dir = PortalUID.getPortalUID("UID/RemoteFile/default/home.directory?Nickname=bob");
            PPRActionContext inTree = new PPRActionContext("portal", new Widget("BaseTreeWD"));

            ActionRepSet offered = new SetAsRootAdapter().getActionsOn(inTree, new[] { dir });
            Assert.Equal("SetAsRoot", offered.getActionRep(0).getId());
            ActionCtrl ctrl = (ActionCtrl)new SetAsRootController().getActionController(inTree, "SetAsRoot", new[] { dir });
            Assert.Equal(typeof(BaseTreeNotification).FullName, ctrl.getTarget());

            CATNotification n = (CATNotification)Activator.CreateInstance(typeof(BaseTreeNotification), new object[] { null, ctrl.getParameters() });
            CATHookup.getHookup(session).sendNotification(n);

            object[] added = store.Bookmarks[store.Bookmarks.Count - 1];
            Assert.Equal("bob", added[1]);
            PortalUID root = PortalUID.getPortalUID((string)added[2]);
            Assert.Equal("home", root.getID());
            Assert.Equal("DEFAULTTREEROOT", root.getType());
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
            CATFrame top = new CATFrame();
            top.setSession(session);
            PPRTreeSettingRepositoryContent editor = new PPRTreeSettingRepositoryContent();
            editor._Frame = new CATFrame(top, "_Frame");
            editor._Content = new CATTable(editor._Frame, "_Content");
            editor._Title = new CATLabel(editor._Frame, "_Title");
            editor._Name = new CATTextField(editor._Frame, "_Name");
            editor._Value = new CATTextField(editor._Frame, "_Value");
            editor._ComboType = new CATComboBox(editor._Frame, "_ComboType");
            editor._ComboType.setItemList(new[] { "string", "integer", "float", "double", "short", "boolean", "long", "xml" });
            editor._ComboLock = new CATComboBox(editor._Frame, "_ComboLock");
            editor._ComboLock.setItemList(new[] { "true", "false" });
            editor.onCreate(editor._Frame, new CATNotification(), null);
            return editor;
        }

        // Job 009-5: the settings editor sets an entry with its type, shows it, loads a row into the fields on a
        // click, toggles the lock from its column, refuses a value of the wrong type, and deletes by name.
        [Fact]
        public void SettingsEditorSetsShowsLocksAndDeletesEntries()
        {
            CATSession session = Session();
            PPRTreeSettingRepositoryContent editor = Editor(session);
            Assert.Equal("TreeEnv / Administrator / RootInfo", editor._Title.getTitle());
            Assert.Same(editor, editor._Content.getModel());
            int before = editor.getRowCount();

            editor._Name.setText("zz.MaxRoots");
            editor._Value.setText("12");
            editor._ComboType.setSelection("integer");
            editor._ComboLock.setSelection("false");
            editor.onSet(null, null, null);
            int row = editor.getRowCount() - 1;
            Assert.Equal(before + 1, editor.getRowCount());
            Assert.Equal(new[] { "zz.MaxRoots", "integer", "", "12" }, new[] { editor.getCell(row, 0), editor.getCell(row, 1), editor.getCell(row, 2), editor.getCell(row, 3) });
            Assert.False(editor.getCheck(row, 2));

            editor._Name.setText("");
            editor._Content.setSelection(row, 2);
            editor.onCellSelect(editor._Content, new CATNotification(), null);
            Assert.Equal("zz.MaxRoots", editor._Name.getText());
            Assert.Equal("integer", editor._ComboType.getSelection());
            Assert.True(editor.getCheck(row, 2));

            editor._Value.setText("many");
            editor.onSet(null, null, null);
            Assert.Equal("12", editor.getCell(row, 3));
            Assert.NotNull(editor._Frame.getChild("CATMessageBox"));

            editor.onDelete(null, null, null);
            Assert.Equal(before, editor.getRowCount());
            Assert.Equal("", editor._Name.getText());
        }
    }
}
