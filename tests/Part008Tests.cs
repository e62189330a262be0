using System;
using System.IO;
using System.Reflection;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNUIProperties;
using com.quavanex.PPRNUIProperties.renderer;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 008: the Properties widget: the registry calls EditPerformed by name, the adapter is started
    /// (or refused), and the widget shows the object's attributes from the adapter's web service in its table and
    /// exports them as an "array" report; behind the licence check, which the licence stand-in refuses.</summary>
    public class Part008Tests : IDisposable
    {
        /// <summary>An adapter web service: logs in any user and gives one object: Name, Owner (a user, type 11)
        /// and its UID, with the attribute types in the "_AllModel_" class.</summary>
        public class Service : DispatchProxy
        {
            public int GetObjectCalls;
            public string Mask;

            protected override object Invoke(MethodInfo m, object[] a)
            {
                switch (m.Name)
                {
                    case "sessionLogin":
                        ((SessionTokenHolder)a[2]).setValue(new SessionToken("t1"));
                        return new Status("sessionLogin OK");
                    case "getObject":
                        GetObjectCalls++;
                        Mask = ((SelectClause)a[2]).getValue();
                        Replica r = new Replica("getObject Result");
                        Fill(r.createClassDef("_AllModel_"), new java.lang.Integer(0), new java.lang.Integer(0), new java.lang.Integer(11));
                        Fill(r.createClassDef("Part"), a[1].ToString(), "Bolt <M6>", "bob");
                        ((ReplicaHolder)a[3]).setValue(r);
                        return new Status("getObject OK");
                }
                throw new NotSupportedException(m.Name);
            }

            private static void Fill(ClassDef c, object uid, object name, object owner)
            {
                c.getAttributes().add(new AttributeDef("UID", AttributeType.String));
                c.getAttributes().add(new AttributeDef("Name", AttributeType.String));
                c.getAttributes().add(new AttributeDef("Owner", AttributeType.String));
                Instance i = c.createInstance();
                i.setValue(0, uid);
                i.setValue(1, name);
                i.setValue(2, owner);
            }
        }

        private readonly string _root = Path.Combine(Path.GetTempPath(), "p008-" + Guid.NewGuid().ToString("N"));
        private readonly string _serviceName = "P008WS" + Guid.NewGuid().ToString("N");
        private readonly Service _service;
        private readonly CATSession _session;

        public Part008Tests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "resources", "pprregistry", "access"));
            File.WriteAllText(Path.Combine(_root, "resources", "pprregistry", "access", "PropsPDM.XMLAdapter"),
                "<?xml version=\"1.0\"?><Adapter Name=\"PropsPDM\"><Impl Id=\"WebService\" Value=\"" + _serviceName + "\"/></Adapter>");
            IPPRGenericServices2 service = DispatchProxy.Create<IPPRGenericServices2, Service>();
            CATServiceManager.register(_serviceName, service);
            _service = (Service)(object)service;
            CATEnvironment env = new CATEnvironment("p008");
            env.setValue("CATInstallPath", _root + ";" + CATEnvironment.FindInstallPath());
            _session = new CATSession(Guid.NewGuid().ToString("N"), env, "alice");
            CATSession.setCurrentSession(_session);
        }

        public void Dispose() { try { Directory.Delete(_root, true); } catch (IOException) { } }

        /// <summary>The widget opened by its dialog name, as the portal opens it.</summary>
        private PPRPropertiesWidget Widget() { return (PPRPropertiesWidget)CATDialogBuilder.open(_session, "PPRPropertiesWidget", null); }

        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method).Invoke(target, args);
        }

        // The registry declares "properties" with EditPerformed; calling it by name on an object shows
        // the toolbar for the object and a table of its attributes (the UID not shown, the owner a live name).
        [Fact]
        public void EditPerformedShowsTheObjectsAttributes()
        {
            PPRPropertiesWidget w = Widget();
            Assert.False(w.checkProductLicense("W3N.prd"));
            ActionDescriptionImpl action = (ActionDescriptionImpl)w.getSupportedActions()[0];
            PortalUID uid = PortalUID.getPortalUID("UID/PropsPDM/env/P-1.Part");

            Invoke(w, action.getMethodActionName(), uid);

            Assert.Same(uid, w.p_uid);
            JIdentityCardWSTable table = (JIdentityCardWSTable)w.zone.getChild("Properties");
            Assert.Equal(2, table._model.getKeyCount());
            Assert.Equal("_QUERYMASK", _service.Mask);
            string[] keys = new string[2];
            table._model.getKeys(0, keys);
            Assert.Equal(new[] { "Name", "Owner" }, keys);
            Assert.Equal(new[] { "Attribute", "Value" }, new[] { table._model.getColumnTitle(0), table._model.getColumnTitle(1) });
            Assert.Equal("Bolt <M6>", table._model.getCell("Name", 1));
            Assert.True(table._model.isALiveName("Owner", 1));
            Assert.False(table._model.isALiveName("Name", 1));
            CATToolbar toolbar = (CATToolbar)w.toolbar.getChild("CommandsTool");
            Assert.Same(uid, ((com.quavanex.PPRNBregistry.action.model.ActionMenuModel)toolbar.getModel()).getObjectUIDs()[0]);
            Assert.Same(w, _session.getVolatileProperty("PPRWidgetDialog.Focus"));
        }

        // The description gives the widget its toolbar, zone and hidden action list; shown, the action list gets the
        // object. The registry offers the widget's "properties" action on any object: chosen in another widget's menu,
        // it shows that object in the open widget.
        [Fact]
        public void TheRegistryRunsThePropertiesActionChosenInAMenu()
        {
            PPRPropertiesWidget w = Widget();
            Assert.False(w.getActionListVisible());
            w.setActionListVisible(true);
            w.EditPerformed(PortalUID.getPortalUID("UID/PropsPDM/env/P-1.Part"));
            Assert.Equal("UID/PropsPDM/env/P-1.Part", ((com.quavanex.PPRNBJdialog.ActionListControler)w.actions).getObject().ToString());

            CATFrame other = new CATFrame(CATDocumentManager.getDocumentManager(_session).getRootFrame(), "other");
            com.quavanex.PPRNBregistry.action.model.ActionMenuModel menu = new com.quavanex.PPRNBregistry.action.model.ActionMenuModel(other);
            menu.setObjectUID(PortalUID.getPortalUID("UID/PropsPDM/env/P-2.Part"));
            Assert.Equal("properties", menu.getItemLabel("PPR_Properties", other));
            other.chooseCommand("PPR_Properties");

            Assert.Equal("UID/PropsPDM/env/P-2.Part", w.p_uid.ToString());
            Assert.Equal("Bolt <M6>", ((JIdentityCardWSTable)w.zone.getChild("Properties"))._model.getCell("Name", 1));
        }

        // Showing a second object in the same widget shows its own values (the results are kept per object), and
        // the first object again is not asked twice.
        [Fact]
        public void EachObjectShowsItsOwnResults()
        {
            PPRPropertiesWidget w = Widget();
            w.EditPerformed(PortalUID.getPortalUID("UID/PropsPDM/env/P-1.Part"));
            Assert.Equal(2, ((JIdentityCardWSTable)w.zone.getChild("Properties"))._model.getKeyCount());
            w.EditPerformed(PortalUID.getPortalUID("UID/PropsPDM/env/P-2.Part"));
            JIdentityCardWSTable table = (JIdentityCardWSTable)w.zone.getChild("Properties");
            Assert.Equal(2, table._model.getKeyCount());
            Assert.Equal("UID/PropsPDM/env/P-2.Part", table._model.getValue(_session, "UID").ToString());
            w.EditPerformed(PortalUID.getPortalUID("UID/PropsPDM/env/P-1.Part"));
            table = (JIdentityCardWSTable)w.zone.getChild("Properties");
            Assert.Equal(2, table._model.getKeyCount());
            Assert.Equal(2, _service.GetObjectCalls);
        }

        // The report export gives the attributes as an "array" report; nothing before an object is shown.
        [Fact]
        public void ReportGivesTheAttributesAsAnArray()
        {
            PPRPropertiesWidget w = Widget();
            Assert.Equal("array", w.GetReportDataType());
            Assert.Null(w.GetReportXMLData());
            w.setObjectIdentifier("UID/PropsPDM/env/P-1.Part");
            w.activate();
            Assert.Equal("<Array><Columns><Column>Attribute</Column><Column>Value</Column></Columns>"
                + "<Row><Cell>Name</Cell><Cell>Bolt &lt;M6&gt;</Cell></Row><Row><Cell>Owner</Cell><Cell>bob</Cell></Row></Array>", w.GetReportXMLData());
        }

        // An object whose adapter cannot be started (no web service) gets the check_error box and no table.
        [Fact]
        public void AnAdapterThatCannotStartShowsTheCheckError()
        {
            PPRPropertiesWidget w = Widget();
            w.EditPerformed(PortalUID.getPortalUID("UID/NoSuchAdapter/env/P-1.Part"));
            Assert.Null(w.zone.getChild("Properties"));
            Assert.Null(w.p_uid);
            java.util.Vector shown = CATDocumentManager.getDocumentManager(w).getErrorsShown();
            CATPPRWidgetError error = Assert.IsType<CATPPRWidgetError>(shown.lastElement());
            Assert.IsType<CATPPRCtrlError>(error.getCause());
        }
    }
}
