// The portal back end (`BackEnd serve`): the framework servers, services and servlets of the parts, joined to the
// framework's host on 127.0.0.1. A part adds its line to one of the three tables below.
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace BackEnd
{
    public static class Portal
    {
        /// <summary>Framework servers, each created by name on the first CATServerManager.getServer.</summary>
        public static readonly (string Name, Func<CATServer> Make)[] Servers =
        {
            ("CATPPRNavigator", () => new com.quavanex.PPRNBbase.server.CATPPRNavServer()),
            ("CATPPRPersistencyQuery", () => new com.quavanex.PPRNBregistry.services.persistency.query.PPRPersistencyQueryServer()),
        };

        /// <summary>Services, registered with CATServiceManager and callable over HTTP at service/&lt;name&gt;/&lt;operation&gt;
        /// (a Func&lt;object&gt; is made anew for each call).</summary>
        public static readonly (string Name, Func<CATEnvironment, object> Make)[] Services =
        {
            ("CATPPRNavigator", env => CATServerManager.getServer(env, "CATPPRNavigator")),
            ("HTTPRemoteFileWebService", env => new com.quavanex.PPRNPEWSImpl.driver.http.HTTPRemoteFileWebServiceImpl()),
            ("HTTPDeclarativeFileWebService", env => new com.quavanex.PPRNPEWSImpl.driver.http.HTTPDeclarativeFileWebServiceImpl()),
            ("CATSettingWebService", env => new com.quavanex.PPRNPEWSImpl.defaults.CATSettingWebServiceImpl()),
            ("QueryAdapterWebService", env => new com.quavanex.PPRNPEWSImpl.defaults.QueryAdapterWebServiceImpl()),
            ("SSOServer", env => (Func<object>)(() => new com.quavanex.plmsecssoserver.plmsecssosrvimpl.SSOServerImpl())),
            ("DNBSORWebServices", env => new com.quavanex.dnbsorwebservices.dnbsorws.DNBSORWebServicesImpl()),
            ("TeamPDMWebService", env => new com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart.SmartIplatformServiceImpl()),
            (com.quavanex.PPRNBbase.favorites.FavoritesAccessFactory.SERVICE_NAME, env => new com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces.FavoritesAccess()),
        };

        /// <summary>Servlets, by the URI under the root that they answer.</summary>
        public static readonly (string Uri, Func<CATServlet> Make)[] Servlets =
        {
            // The translation service; the DTU stand-ins it converts with start with it (see stubs/dtu).
            ("enovtranslation", () => { dtu.DTUStandIn.startFromEnvironment(); return new com.quavanex.enovtranslationservices.ENOVTranslationServlet(); }),
            ("pprwsdownload/start", () => new com.quavanex.PPRNPEWSImpl.servlet.PPRWSDownloadServlet()),
            ("pprpreview/start", () => new com.quavanex.PPRNPEWSImpl.servlet.PPRWSPreviewServlet()),
        };

        /// <summary>Registers the servers, and the services of that environment.</summary>
        public static void register(CATEnvironment env)
        {
            foreach ((string name, Func<CATServer> make) in Servers) CATServerManager.register(name, make);
            foreach ((string name, Func<CATEnvironment, object> make) in Services) CATServiceManager.register(name, make(env));
        }

        /// <summary>Serves until the process is stopped, at the port of the environment value CATHttpPort (default 8080).</summary>
        public static void serve(string[] args)
        {
            CATEnvironment env = new CATEnvironment("portal");
            register(env);
            CATServletHost host = new CATServletHost(env, java.lang.Integer.parseInt(env.getValue("CATHttpPort", "8080")));
            foreach ((string uri, Func<CATServlet> make) in Servlets) host.mount(uri, make());
            host.start();
            java.lang.System.@out.println("serving http://127.0.0.1:" + host.getPort() + host.getRootURI() + " from " + env.getValue("CATInstallPath", null));
            host.join();
        }
    }
}
