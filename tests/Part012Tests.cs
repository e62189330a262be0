using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNPEWSImpl.driver.convertor;
using com.quavanex.PPRNPEWSImpl.driver.http;
using com.quavanex.PPRNPEWSImpl.driver.http.icon;
using com.quavanex.PPRNPEWSImpl.driver.http.namemodel;
using com.quavanex.PPRNPEWSImpl.driver.http.querymodel;
using com.quavanex.PPRNPEWSImpl.servlet;
using com.quavanex.PPRNPEWSImpl.settings;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 012: the RemoteFile and DeclarativeFile web services over the file server stand-in (on the
    /// sample folder), through the serve host, its download and preview servlets, and the query models.</summary>
    [Collection("Portal")]
    public class Part012Tests
    {
        private static readonly string Repo = CATEnvironment.FindInstallPath();
        private static readonly string Sample = Path.Combine(Repo, "stubs", "fileserver", "sample");

        /// <summary>A file server on the sample folder (user demo, password demo), the portal host with 012's
        /// services and servlets, the adapters' Port setting pointing at the file server.</summary>
        private sealed class Portal : IDisposable
        {
            public readonly fileserver.FileServer Files;
            public readonly CATServletHost Host;
            public readonly CATEnvironment Env;
            /// <summary>
            /// Redirects are not followed, so the download servlet's 302 and its Location header
            /// can be asserted. The tests then fetch the Location themselves to reach the file
            /// server.
            /// </summary>
            public readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            private readonly string _root = Path.Combine(Path.GetTempPath(), "p012-" + Guid.NewGuid().ToString("N"));

            public Portal(string password = "demo")
            {
                Files = new fileserver.FileServer(Sample, Part004Tests.FreePort(), "demo", "demo");
                Files.Start();
                // The settings file must exist before register and before the host starts. The
                // adapters read their Port from it, and the file server's port changes on every
                // run.
                Directory.CreateDirectory(Path.Combine(_root, "resources", "settings"));
                File.WriteAllText(Path.Combine(_root, "resources", "settings", "PPRSettingAdapter.properties"),
                    "RemoteFile.Port=" + Files.Port + "\nDeclarativeFile.Port=" + Files.Port + "\n");
                // A fresh environment name per portal, so the sessions and settings of one test
                // never reach another.
                Env = new CATEnvironment("p012" + Guid.NewGuid().ToString("N"));
                // The temp root is listed before the repository. WriteSetting changes files under
                // _root, and the tests expect those settings to take effect.
                Env.setValue("CATInstallPath", _root + ";" + Repo);
                Env.setValue("CATUser", "demo");
                // Only the environment gets this password; the file server always expects demo.
                // Portal("wrong") therefore makes every login done from the environment fail,
                // while Login in this file still succeeds.
                Env.setValue("CATPassword", password);
                BackEnd.Portal.register(Env);
                Host = new CATServletHost(Env, Part004Tests.FreePort());
                foreach ((string uri, Func<CATServlet> make) in BackEnd.Portal.Servlets) if (uri.StartsWith("ppr")) Host.mount(uri, make()); // not the translation servlet, whose DTUs would answer 001's tests
                Host.start();
            }

            /// <summary>
            /// It ends with '/', so paths are appended without a leading one.
            /// </summary>
            public string Base => "http://127.0.0.1:" + Host.getPort() + "/";

            /// <summary>
            /// This replaces the whole repository file rather than adding to it. Rewriting
            /// PPRSettingAdapter drops any key not in the new text, such as DeclarativeFile.Port.
            /// </summary>
            public void WriteSetting(string repository, string text) { File.WriteAllText(Path.Combine(_root, "resources", "settings", repository + ".properties"), text); }

            /// <summary>A session of the portal's environment, made current, as the host makes it for a request.</summary>
            public CATSession Session()
            {
                CATSession s = CATSessionManager.getSessionManager(Env).createSession();
                // The host's address is set as it would be for a request, so models that build
                // absolute URLs name this host.
                s.setProperty("HTTP.Server", "http://127.0.0.1:" + Host.getPort());
                CATSession.setCurrentSession(s);
                return s;
            }

            public void Dispose()
            {
                // The session made current by Session() is cleared first, so it does not outlive
                // this portal's environment in the next test of the collection.
                CATSession.setCurrentSession(null);
                Host.stop();
                // Several tests stop the file server themselves, so a second Stop can throw
                // ObjectDisposedException. That is ignored so the host and the temp folder are
                // still cleaned up.
                try { Files.Stop(); } catch (ObjectDisposedException) { }
                Client.Dispose();
                // Recursive delete, which also removes the settings written by WriteSetting.
                Directory.Delete(_root, true);
            }
        }

        /// <summary>A bean argument of the host's service call: "Name=value".</summary>
        private static string Bean(string name, string value) { return name + "=" + Uri.EscapeDataString(value); }

        private static async Task<string> Call(Portal p, string service, string operation, params string[] args)
        {
            // Arguments are numbered by position, so an empty string still takes its slot. In
            // expandObject, arg1 and arg2 stay empty and the criteria is arg3.
            string query = string.Join("&", args.Select((a, i) => "arg" + i + "=" + Uri.EscapeDataString(a)));
            HttpResponseMessage r = await p.Client.GetAsync(p.Base + "service/" + service + "/" + operation + "?" + query);
            string body = await r.Content.ReadAsStringAsync();
            // Service errors such as "(LogonRefused) ..." or "getObject KO" still come back as
            // 200. Only an exception thrown by the operation gives 500, so this check only guards
            // the transport.
            Assert.True(r.StatusCode == HttpStatusCode.OK, r.StatusCode + ": " + body);
            return body;
        }

        private static async Task<string> Login(Portal p, string service)
        {
            // Both credentials form one argument; Call escapes the '&' so it stays inside arg0.
            string[] lines = (await Call(p, service, "sessionLogin", "UserName=demo&UserPassword=demo", "")).Split('\n');
            Assert.Equal("sessionLogin OK", lines[0]);
            // The first line is the status and the second the session id, which Bean then wraps as
            // SessionId=.
            return lines[1];
        }

        private static string Criteria(int searchType, string search, string env, string type, string root = null, PPRCriteriaSort sort = null)
        {
            PPRCriteria c = new PPRCriteria(searchType);
            c.setSearchString(search);
            c.setEnvironment(env);
            c.setTypeName(type);
            if (root != null) c.addContext(new PPRCriteriaContext(root));
            if (sort != null) c.addSort(sort);
            return PPRCriteria.getXmlApplication().getXml(c, false);
        }

        [Fact]
        public async Task RemoteFileServiceBrowsesTheSampleFolderOverHttp()
        {
            using Portal p = new Portal();
            const string S = "HTTPRemoteFileWebService";
            string token = Bean("SessionId", await Login(p, S));
            Assert.Equal("getPackagesDefinition OK\nall_with_version Tree\nall Details", await Call(p, S, "getPackagesDefinition", token));
            // The advertised packages are accepted by the type lookup (and "default"/"details" still are).
            Assert.Equal("getClassesShortDefinition OK\nDIRECTORY Folder\nDOCUMENT Document", await Call(p, S, "getClassesShortDefinition", token, "Name=all"));
            Assert.Equal("getClassesShortDefinition OK\nDIRECTORY Folder\nDOCUMENT Document\nPROJET Project", await Call(p, S, "getClassesShortDefinition", token, "Name=all_with_version"));

            string root = PortalUID.getPortalUID("RemoteFile", "all_with_version", "root", "DIRECTORY").ToString();
            Assert.Equal("expandObject OK\nclass ExpandResult\n"
                + "_WS_UID_=UID/RemoteFile/all_with_version//docs.DIRECTORY?Nickname=docs|Name=docs|Path=/\n"
                + "_WS_UID_=UID/RemoteFile/all_with_version//parts.DIRECTORY?Nickname=parts|Name=parts|Path=/\n"
                + "_WS_UID_=UID/RemoteFile/all_with_version//projects.DIRECTORY?Nickname=projects|Name=projects|Path=/\n"
                + "_WS_UID_=UID/RemoteFile/all_with_version//readme.txt.txt?Nickname=readme.txt|Name=readme.txt|Path=/",
                await Call(p, S, "expandObject", token, Bean("Identifier", root), "", "", Bean("Value", Criteria(1, "*", "all", "DIRECTORY")), "1"));
            string docs = await Call(p, S, "expandObject", token, Bean("Identifier", "UID/RemoteFile/all_with_version//docs.DIRECTORY"), "", "", Bean("Value", Criteria(1, "*", "all", "DIRECTORY")), "1");
            // Skip(2) drops the status line and the "class" line. Field [1] after splitting on '|'
            // is Name=, because the UID and its Nickname come first.
            Assert.Equal(new[] { "catalog.xml", "logo.png", "notes.txt" }, docs.Split('\n').Skip(2).Select(l => l.Split('|')[1].Substring("Name=".Length)));

            // The long mask gives the modification date and the size.
            string notes = await Call(p, S, "getObject", token, Bean("Identifier", "UID/RemoteFile/all//docs/notes.txt.txt"), Bean("Value", "<MaskName>_QUERYMASK</MaskName>"));
            // The long mask's Modified is the local last-write time, in the form yyyy/MM/dd
            // HH:mm:ss.
            string modified = File.GetLastWriteTime(Path.Combine(Sample, "docs", "notes.txt")).ToString("yyyy/MM/dd HH:mm:ss");
            Assert.Equal("getObject OK\nclass txt\n_WS_UID_=UID/RemoteFile/all//docs/notes.txt.txt?Nickname=notes.txt|Name=notes.txt|Path=/docs/|Modified=" + modified + "|Size="
                + new FileInfo(Path.Combine(Sample, "docs", "notes.txt")).Length, notes);
            // The tree mask gives the short form; "root" is answered without the server, named by its Nickname.
            Assert.Equal("getObject OK\nclass txt\n_WS_UID_=UID/RemoteFile/all_with_version//docs/notes.txt.txt?Nickname=notes.txt|Name=notes.txt|Path=/docs/",
                await Call(p, S, "getObject", token, Bean("Identifier", "UID/RemoteFile/all//docs/notes.txt.txt"), Bean("Value", "<MaskName>_TREEMASK</MaskName>")));
            Assert.Equal("getObject OK\nclass DIRECTORY\n_WS_UID_=UID/RemoteFile/default/root.DIRECTORY?Nickname=Files|Name=Files|Path=",
                await Call(p, S, "getObject", token, Bean("Identifier", "UID/RemoteFile/default/root.DIRECTORY?Nickname=Files"), Bean("Value", "")));

            // The session id is the token without its "SessionId=" prefix, and the file's path is
            // escaped, so /docs/notes.txt becomes %2Fdocs%2Fnotes.txt.
            Assert.Equal("getDocumentURL OK\nhttp://127.0.0.1:" + p.Files.Port + "/Download?SessionID=" + token.Substring("SessionId=".Length) + "&Path=%2Fdocs%2Fnotes.txt",
                await Call(p, S, "getDocumentURL", token, Bean("Identifier", "UID/RemoteFile/all//docs/notes.txt.txt")));
            Assert.Equal("sessionLogout OK", await Call(p, S, "sessionLogout", token));
            // After logout the same token is refused with a "(NoSession)" status, still inside a
            // 200 answer.
            Assert.StartsWith("(NoSession) ", await Call(p, S, "getObject", token, Bean("Identifier", "UID/RemoteFile/all//docs/notes.txt.txt"), Bean("Value", "")));
        }

        [Fact]
        public async Task RemoteFileQueryFindsFilesByName()
        {
            using Portal p = new Portal();
            const string S = "HTTPRemoteFileWebService";
            string token = Bean("SessionId", await Login(p, S));
            // The service answers -1 here rather than the two files that queryObjects then finds.
            Assert.Equal("queryObjectsCount OK\n-1", await Call(p, S, "queryObjectsCount", token, Bean("Value", Criteria(1, "*.txt", "all", "DOCUMENT"))));
            // The two "-1" arguments ask for the whole result, with no page.
            string found = await Call(p, S, "queryObjects", token, Bean("Value", Criteria(1, "*.txt", "all", "DOCUMENT")), "-1", "-1");
            Assert.Equal(new[] { "notes.txt", "readme.txt" }, found.Split('\n').Skip(2).Select(l => l.Split('|')[1].Substring("Name=".Length)).OrderBy(n => n));
            // Under a folder (the context's root), folders only, sorted by name descending.
            found = await Call(p, S, "queryObjects", token, Bean("Value", Criteria(1, "*", "all", "DIRECTORY", null, new PPRCriteriaSort("Name", false))), "-1", "-1");
            // "bracket" is not a top folder, yet it is found, so a query with no context searches
            // the whole tree. Removing it would also break the descending order expected here.
            Assert.Equal(new[] { "projects", "parts", "docs", "bracket" }, found.Split('\n').Skip(2).Select(l => l.Split('|')[1].Substring("Name=".Length)));
            found = await Call(p, S, "queryObjects", token, Bean("Value", Criteria(1, "*", "all", "DOCUMENT", "/docs")), "-1", "-1");
            Assert.Equal(3, found.Split('\n').Length - 2);
            Assert.All(found.Split('\n').Skip(2), l => Assert.Contains("|Path=/docs/|", l));
            // A page asks for no more than its end + 1 rows.
            found = await Call(p, S, "queryObjects", token, Bean("Value", Criteria(1, "*", "all", "DOCUMENT")), "0", "1");
            // A start of 0 and an end of 1 give 2 rows.
            Assert.Equal(2, found.Split('\n').Length - 2);
            // A search by a Name condition; a criteria of another kind is not a query for this service.
            PPRCriteria byName = new PPRCriteria(6);
            byName.setEnvironment("all");
            byName.setTypeName("DOCUMENT");
            byName.addCondition(new PPRCriteriaCondition("Name", "=", "bracket*"));
            found = await Call(p, S, "queryObjects", token, Bean("Value", PPRCriteria.getXmlApplication().getXml(byName, false)), "-1", "-1");
            // A UID ends with the object's name followed by "." and its type. bracket.CATPart of
            // type CATPart therefore gives bracket.CATPart.CATPart, just as notes.txt of type txt
            // gives notes.txt.txt.
            Assert.Equal("_WS_UID_=UID/RemoteFile/all//parts/bracket.CATPart.CATPart?Nickname=bracket.CATPart", found.Split('\n')[2].Split('|')[0]);
            // Search type 4 is not a query for this service: the status is KO, with an empty
            // second line rather than an exception.
            Assert.Equal("queryObjects KO\n", await Call(p, S, "queryObjects", token, Bean("Value", Criteria(4, "*", "all", "DOCUMENT")), "-1", "-1"));
        }

        [Fact]
        public async Task DeclarativeFileServiceListsProjectsAndTakesTheTreeMask()
        {
            using Portal p = new Portal();
            const string S = "HTTPDeclarativeFileWebService";
            string token = Bean("SessionId", await Login(p, S));
            Assert.Equal("getPackagesDefinition OK\nMetaSearch Search\nBrowse Browse", await Call(p, S, "getPackagesDefinition", token));
            Assert.Equal("getClassesShortDefinition OK\nMetaDirectory Folder\nMetaDocument Document", await Call(p, S, "getClassesShortDefinition", token, "Name=Browse"));
            // The root lists the top folders as projects: their path is dln + name.
            string root = await Call(p, S, "expandObject", token, Bean("Identifier", "UID/DeclarativeFile/MetaSearch/root.MetaDirectory"), "", "", Bean("Value", ""), "1");
            Assert.Equal("expandObject OK\nclass ExpandResult\n"
                + "_WS_UID_=UID/DeclarativeFile/MetaSearch//docs.MetaDirectory?Nickname=docs|Name=docs|Path=/\n"
                + "_WS_UID_=UID/DeclarativeFile/MetaSearch//parts.MetaDirectory?Nickname=parts|Name=parts|Path=/\n"
                + "_WS_UID_=UID/DeclarativeFile/MetaSearch//projects.MetaDirectory?Nickname=projects|Name=projects|Path=/", root);
            string tree = await Call(p, S, "getObject", token, Bean("Identifier", "UID/DeclarativeFile/Browse//docs/notes.txt.txt"), Bean("Value", "<MaskName>_TREEMASK</MaskName>"));
            Assert.DoesNotContain("Modified=", tree);
            Assert.Contains("|Modified=", await Call(p, S, "getObject", token, Bean("Identifier", "UID/DeclarativeFile/Browse//docs/notes.txt.txt"), Bean("Value", "<MaskName>_QUERYMASK</MaskName>")));
            // The lower-case "*.catproduct" still finds "assembly.CATProduct" here. The RemoteFile
            // criteria model reports case-sensitive searches.
            string found = await Call(p, S, "queryObjects", token, Bean("Value", Criteria(1, "*.catproduct", "Browse", "MetaDocument")), "-1", "-1");
            Assert.Equal("queryObjects OK\nclass MetaDocument", string.Join("\n", found.Split('\n').Take(2)));
            Assert.Contains("Name=assembly.CATProduct|Path=/projects/bracket/|", found);
        }

        [Theory]
        [InlineData("HTTPRemoteFileWebService")]
        [InlineData("HTTPDeclarativeFileWebService")]
        public async Task ServicesGiveTheFileServersErrors(string service)
        {
            using Portal p = new Portal();
            // A refused login is a status line ending in a newline. Login cannot be used here
            // because it expects "sessionLogin OK".
            Assert.Equal("(LogonRefused) Wrong user or password\n", await Call(p, service, "sessionLogin", "UserName=demo&UserPassword=wrong", ""));
            string token = Bean("SessionId", await Login(p, service));
            string adapter = service == "HTTPRemoteFileWebService" ? "RemoteFile" : "DeclarativeFile";
            Assert.Equal("(PathNotFound) No object /nothing.txt\n", await Call(p, service, "getObject", token, Bean("Identifier", "UID/" + adapter + "/all//nothing.txt.txt"), Bean("Value", "")));
            // An identifier that is not a UID gives KO rather than an error status.
            Assert.Equal("getObject KO\n", await Call(p, service, "getObject", token, Bean("Identifier", "not a uid"), Bean("Value", "")));
            Assert.Equal("getClassesShortDefinition KO\n", await Call(p, service, "getClassesShortDefinition", token, "Name=other"));
            // A stopped file server: the operation throws CATServiceException (the host answers 500 with it).
            p.Files.Stop();
            HttpResponseMessage r = await p.Client.GetAsync(p.Base + "service/" + service + "/sessionLogout?arg0=" + Uri.EscapeDataString(token));
            Assert.Equal(HttpStatusCode.InternalServerError, r.StatusCode);
            Assert.StartsWith("com.quavanex.catjwsinfra.CATServiceException", await r.Content.ReadAsStringAsync());
        }

        // A file server that doesn't answer: the login gives no token, so the Properties widget (008), opened from its
        // description, shows its error box for a RemoteFile object instead of ending in the service's exception.
        [Fact]
        public void AWidgetOnAStoppedFileServerShowsItsErrorBox()
        {
            using Portal p = new Portal();
            p.Files.Stop();
            CATDialog w = CATDialogBuilder.open(p.Session(), "PPRPropertiesWidget", null);
            ((com.quavanex.PPRNUIProperties.PPRPropertiesWidget)w).EditPerformed(PortalUID.getPortalUID("UID/RemoteFile/all//docs/notes.txt.txt"));
            CATPPRWidgetError error = Assert.IsType<CATPPRWidgetError>(CATDocumentManager.getDocumentManager(w).getErrorsShown().lastElement());
            Assert.IsType<CATPPRCtrlError>(error.getCause());
        }

        [Fact]
        public async Task DownloadServletRedirectsToTheFileOrTheURL()
        {
            using Portal p = new Portal();
            string uid = EncodeDecodeString.encode("UID/RemoteFile/all//docs/notes.txt.txt");
            HttpResponseMessage r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?PortalUID=" + Uri.EscapeDataString(uid));
            Assert.Equal(HttpStatusCode.Redirect, r.StatusCode);
            Uri file = r.Headers.Location;
            Assert.StartsWith("http://127.0.0.1:" + p.Files.Port + "/Download?SessionID=", file.ToString());
            // The Location points at the file server itself, which serves the bytes of the sample
            // file unchanged.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Sample, "docs", "notes.txt")), await p.Client.GetByteArrayAsync(file));
            // URL= with a UID is the same; a URL on this host is redirected to, another site's is not; no parameter gives nothing.
            r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?URL=" + Uri.EscapeDataString(EncodeDecodeString.encode("UID/DeclarativeFile/Browse//docs/logo.png.png")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Sample, "docs", "logo.png")), await p.Client.GetByteArrayAsync(r.Headers.Location));
            r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?URL=" + Uri.EscapeDataString(EncodeDecodeString.encode("/elsewhere")));
            Assert.Equal("/elsewhere", r.Headers.Location.ToString());
            r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?URL=" + Uri.EscapeDataString(EncodeDecodeString.encode("http://127.0.0.1:1/elsewhere")));
            Assert.Null(r.Headers.Location);
            r = await p.Client.GetAsync(p.Base + "pprwsdownload/start");
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            Assert.Empty(await r.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task DownloadServletWritesTheErrorChainWhenTheAdapterRefusesTheLogin()
        {
            using Portal p = new Portal("wrong");
            HttpResponseMessage r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?PortalUID=" + Uri.EscapeDataString(EncodeDecodeString.encode("UID/RemoteFile/all//docs/notes.txt.txt")));
            Assert.Equal("text/plain", r.Content.Headers.ContentType.ToString());
            Assert.Equal("PPRNBregistry.no_session\nno_session RemoteFile: \n", await r.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task PreviewServletProxiesThePreviewOfTheFileServer()
        {
            using Portal p = new Portal();
            string uid = EncodeDecodeString.encode("UID/RemoteFile/all//parts/bracket.CATPart.CATPart");
            HttpResponseMessage r = await p.Client.GetAsync(p.Base + "pprpreview/start?PortalUID=" + Uri.EscapeDataString(uid));
            Assert.Equal("image/png", r.Content.Headers.ContentType.ToString());
            Assert.Equal(File.ReadAllBytes(Path.Combine(Sample, "parts", ".preview", "bracket.CATPart.png")), await r.Content.ReadAsByteArrayAsync());
            r = await p.Client.GetAsync(p.Base + "pprpreview/start?PortalUID=" + Uri.EscapeDataString(EncodeDecodeString.encode("UID/TeamPDM/default/x.CATPart")));
            Assert.Equal("Preview does not supported", await r.Content.ReadAsStringAsync());
        }

        [Fact]
        public void QueryModelsGoThroughTheRegisteredServiceWithTheSessionsLogin()
        {
            using Portal p = new Portal();
            CATSession session = p.Session();
            PPRCriteriaRemoteFileWSModel criteriaModel = new PPRCriteriaRemoteFileWSModel();
            PPRNLSStringArrayIF envs = criteriaModel.getEnvironmentList(session);
            // The environments come in package order, so index 1 is "all" and its NLS name is
            // "Details".
            Assert.Equal(new[] { "all_with_version", "all" }, envs.getInternalNames());
            Assert.Equal("Details", envs.getNLSName(session, 1));
            Assert.Equal(new[] { "DIRECTORY", "DOCUMENT" }, criteriaModel.getTypeList(session, "all").getInternalNames());
            // Quick search types are "environment#type", by environment and then by type.
            Assert.Equal(new[] { "all_with_version#DIRECTORY", "all_with_version#DOCUMENT", "all_with_version#PROJET", "all#DIRECTORY", "all#DOCUMENT" },
                criteriaModel.getQuickSearchTypeList(session).getInternalNames());
            // The NLS name joins the package's name and the type's name: "Tree" and "Folder".
            Assert.Equal("Tree Folder", criteriaModel.getQuickSearchTypeList(session).getNLSName(session, 0));
            Assert.True(criteriaModel.isCaseSensitive(session, "all", "DOCUMENT", null));
            PPRAttributesDefinitionIF attributes = criteriaModel.getAttributesDefinition(session, "all", "DOCUMENT", null);
            // Four attributes; index 3 is Size, whose type is 1, and its values come back as
            // java.lang.Integer.
            Assert.Equal(4, attributes.getAttributesCount());
            Assert.Equal("Size", attributes.getAttributeInternalName(3));
            Assert.Equal(1, attributes.getAttributeType(3));

            PPRQueryResultRemoteFileWSModel resultModel = new PPRQueryResultRemoteFileWSModel();
            PPRCriteria criteria = new PPRCriteria(1);
            criteria.setSearchString("*.txt");
            criteria.setEnvironment("all");
            criteria.setTypeName("DOCUMENT");
            PPRQueryObjectsIF objects = resultModel.getQueryObjects(session, criteria, 0, 9);
            Assert.Equal(2, objects.getObjectsCount());
            string id = objects.getObjectID(0);
            Assert.Equal("notes.txt", objects.getObjectAttributeValue(id, "Name"));
            Assert.IsType<java.lang.Integer>(objects.getObjectAttributeValue(id, "Size"));
            Assert.IsType<java.util.Date>(objects.getObjectAttributeValue(id, "Modified"));

            PPRObjectModelIF one = resultModel.getObject(session, "UID/RemoteFile/all//docs/notes.txt.txt");
            Assert.True(one.isObjectValid());
            Assert.Equal("/docs/", one.getObjectAttributeValue("Path"));
            // The services' KO and "(key) message" statuses are errors of the model.
            criteria.setSearchType(4);
            CATPPRAccessError e = Assert.Throws<CATPPRAccessError>(() => resultModel.getQueryObjects(session, criteria, 0, 9));
            Assert.Contains("queryObjects KO", e.getFatherError().getMessage());
            Assert.Throws<CATPPRAccessError>(() => resultModel.getObject(session, "UID/RemoteFile/all//missing.txt.txt"));
        }

        [Fact]
        public void DocumentIconAndNameModelsOfTheAdapters()
        {
            using Portal p = new Portal();
            CATSession session = p.Session();
            PortalUID part = PortalUIDServices.convertToUID("UID/RemoteFile/all//parts/bracket.CATPart.CATPart");
            // A CATPart icon comes from the preview servlet, while an image type is served whole
            // by the download servlet.
            Assert.Equal("/pprpreview/start?PortalUID=" + EncodeDecodeString.encode(part.ToString()), new PreviewFileBasedIconModel().getIconName(session, part, 2));
            // The type in this UID is jpg, not png, and the jpg type alone decides the download
            // URL here.
            PortalUID image = PortalUIDServices.convertToUID("UID/RemoteFile/all//docs/logo.png.jpg");
            Assert.Equal("/pprwsdownload/start?PortalUID=" + EncodeDecodeString.encode(image.ToString()), new PreviewFileBasedIconModel().getIconName(session, image, 2));
            Assert.Equal("bracket.CATPart", new PPRRemoteFileNameModel().getObjectName(session, part));
            Assert.Equal("notes.txt", new PPRRemoteFileNameModel().getObjectName(session, PortalUIDServices.convertToUID("UID/RemoteFile/all//docs/notes.txt?Nickname=notes.txt")));
            // The type suffix and the folders before the last '/' are dropped.
            Assert.Equal("c.txt", new PPRRemoteFileNameModel().getObjectName(session, PortalUIDServices.convertToUID("UID/RemoteFile/all/a\\b/c.txt.txt")));
        }

        [Fact]
        public void TranslateServicesBuildTheViewerMessages()
        {
            using Portal p = new Portal();
            CATSession session = p.Session();
            PortalUID part = PortalUIDServices.convertToUID("UID/RemoteFile/all//parts/bracket.CATPart.CATPart?Nickname=bracket.CATPart");
            string utility = new RemoteFileTranslate3DService().translate(part);
            Assert.Contains("Utility", utility);
            Assert.Contains("/parts/bracket.CATPart", utility);
            Assert.Contains("Builder", new DeclarativeFileTranslate3DService().translate(PortalUIDServices.convertToUID("UID/DeclarativeFile/Browse//projects/bracket/assembly.CATProduct.CATProduct")));
            Assert.Contains("ErrorRemoteFile_03", new RemoteFileTranslate3DService().translate(PortalUIDServices.convertToUID("UID/RemoteFile/all//docs/notes.txt.txt")));
            string url = new RemoteFileTranslate2DService().translate(part);
            // The URL comes back XML-escaped, so "&amp;" is turned back into '&' before comparing.
            // Its host and port are the ones Session() sets in HTTP.Server.
            Assert.Contains("http://127.0.0.1:" + p.Host.getPort() + "/pprwsdownload/start?PortalUID=" + EncodeDecodeString.encode(part.ToString()), url.Replace("&amp;", "&"));
            // RemoteFile with HTTPRemoteFile=YES and direct access: the file server's URL.
            p.WriteSetting("PPRSettingAdapter", "RemoteFile.Port=" + p.Files.Port + "\nRemoteFile.DirectAccessDatas=YES\n");
            Assert.Contains("http://127.0.0.1:" + p.Files.Port + "/Download?SessionID=", new RemoteFileTranslateService().translate(PortalUIDServices.convertToUID("UID/RemoteFile/all//docs/notes.txt.txt")).Replace("&amp;", "&"));
        }

        [Fact]
        public async Task InnerAdaptersGiveTheirObjectsThroughGetObject()
        {
            using Portal p = new Portal();
            // q2 is not declared, so its getObject below answers OK with nothing after the status.
            // FindIn gives the path of the folder UID, so docs.DIRECTORY becomes /docs.
            p.WriteSetting("PPRSettingQuery", "q1.Tag=My query\nq1.Type=3\nq1.FindIn=UID/RemoteFile/all//docs.DIRECTORY\n");
            Assert.Equal("getObject OK\nclass QUERYAdmin\nUID=UID/CATSetting/default/x.QUERYAdmin",
                await Call(p, "CATSettingWebService", "getObject", "", Bean("Identifier", "UID/CATSetting/default/x.QUERYAdmin"), ""));
            Assert.Equal("getObject OK\nclass QUERY\nUID=UID/QueryAdapter/default/q1.QUERY|Name=My query|Adapter=RemoteFile|FindIn=/docs",
                await Call(p, "QueryAdapterWebService", "getObject", "", Bean("Identifier", "UID/QueryAdapter/default/q1.QUERY"), ""));
            Assert.Equal("getObject OK\n", await Call(p, "QueryAdapterWebService", "getObject", "", Bean("Identifier", "UID/QueryAdapter/default/q2.QUERY"), ""));
        }

        [Theory]
        [InlineData("RemoteFile", "URLFormatActivated")]
        [InlineData("LocalFile", "LocalFileURLFormatActivated")]
        [InlineData("DeclarativeFile", "DeclarativeURLFormat")]
        public void ConvertorsGiveDownloadURLsWhenTheirPropertyIsTrue(string adapter, string property)
        {
            using Portal p = new Portal();
            CATSession session = p.Session();
            com.quavanex.PPRNBbase.convertor.ConvertorIF convertor = adapter == "RemoteFile" ? new RemoteFileCvtURL()
                : adapter == "LocalFile" ? new LocalFileCvtURL() : (com.quavanex.PPRNBbase.convertor.ConvertorIF)new DeclarativeFileCvtURL();
            PortalUID[] uids = { PortalUIDServices.convertToUID("UID/" + adapter + "/all//docs/notes.txt.txt"), PortalUIDServices.convertToUID("UID/" + adapter + "/all//a/b.cgr.cgr") };
            string url = "http://127.0.0.1:" + p.Host.getPort() + "/pprwsdownload/start?PortalUID=";
            // Java system properties belong to the whole process. The old value is saved so that
            // the finally block gives later tests the state they started with.
            string saved = java.lang.System.getProperty(property);
            try
            {
                // "TRUE" in capitals turns the URLs on; "false" turns them off again.
                java.lang.System.setProperty(property, "TRUE");
                Assert.Equal(uids.Select(u => url + EncodeDecodeString.encode(u.ToString())), convertor.convertTo(session, uids));
                java.lang.System.setProperty(property, "false");
                string[] plain = convertor.convertTo(session, uids);
                Assert.Equal(uids[0].ToString(), plain[0]);
                // DeclarativeFile gives cgr documents as URLs all the same.
                Assert.Equal(adapter == "DeclarativeFile" ? url + EncodeDecodeString.encode(uids[1].ToString()) : uids[1].ToString(), plain[1]);
            }
            finally
            {
                // A property that was absent is removed rather than set back, because Java's
                // setProperty refuses a null value.
                if (saved == null) java.lang.System.getProperties().remove(property);
                else java.lang.System.setProperty(property, saved);
            }
        }

        [Fact]
        public void PasswordEncodingIsReversibleAndTrimsThePassword()
        {
            // Spaces are trimmed at both ends only; the inner space and the non-ASCII letter
            // survive the round trip.
            string crypted = CryptBlackBox.cryptPassword("  s3cret é ");
            Assert.DoesNotContain("s3cret", crypted);
            Assert.Equal("s3cret é", CryptBlackBox.uncryptPassword(crypted));
            Assert.Null(CryptBlackBox.cryptPassword(null));
        }
            // ---- the adapters' settings panel (dialog PPRAdapterSettingsBis) ----

        private static CATTabPage Tabs(PPRAdapterSettings panel) { return (CATTabPage)panel._option.getChild("TabPage"); }

        /// <summary>The widget of that name in the tab's settings form, or its button bar.</summary>
        private static CATDialog InTab(PPRAdapterSettings panel, string tab, string name)
        {
            CATDialog t = Tabs(panel).getChild(tab);
            // The lookup relies on getChild giving null when the child is absent. It tries the
            // settings form, then the button bar, then the tab itself (for adapterStatus).
            return t.getChild("settingsWPF").getChild("Settings").getChild(name) ?? t.getChild("buttonFrame").getChild(name) ?? t.getChild(name);
        }

        [Fact]
        public async Task AdapterSettingsPanelSavesThePortThatTheServiceThenUses()
        {
            using Portal p = new Portal();
            // The second server gets a folder of its own, so second.txt can only be reached
            // through the newly saved port.
            string folder = Path.Combine(Path.GetTempPath(), "p012fs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "second.txt"), "on the second server");
            fileserver.FileServer second = new fileserver.FileServer(folder, Part004Tests.FreePort(), "demo", "demo");
            second.Start();
            try
            {
                PPRAdapterSettings panel = (PPRAdapterSettings)CATDialogBuilder.open(p.Session(), "PPRAdapterSettingsBis", null);
                CATTabPage tabs = Tabs(panel);
                Assert.Equal(new[] { "Declared files", "Remote files", "TeamPDM" }, Enumerable.Range(0, tabs.getTabCount()).Select(i => tabs.getTabTitle(tabs.getTabAt(i))));
                Assert.Equal("127.0.0.1", ((CATTextField)InTab(panel, "tab0", "param-0-1")).getText());
                tabs.activateTab("tab1");
                CATTextField port = (CATTextField)InTab(panel, "tab1", "param-1-1");
                Assert.Equal(p.Files.Port.ToString(), port.getText());
                // Typing letters into a Number setting is refused as a whole, so the field keeps
                // the old port rather than taking the digits.
                port.type(second.Port + "x");   // a Number setting: letters are refused
                Assert.Equal(p.Files.Port.ToString(), port.getText());
                port.type(second.Port.ToString());
                ((CATButton)InTab(panel, "tab1", "validateButton")).push();
                panel._option.pushOK();

                // The PortalUID is passed unencoded here, and the servlet accepts it as well.
                HttpResponseMessage r = await p.Client.GetAsync(p.Base + "pprwsdownload/start?PortalUID=UID/RemoteFile/all//second.txt.txt");
                Assert.StartsWith("http://127.0.0.1:" + second.Port + "/Download?", r.Headers.Location.ToString());
                Assert.Equal("on the second server", await p.Client.GetStringAsync(r.Headers.Location));
            }
            finally
            {
                second.Stop();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AdapterSettingsCheckIsRefusedByTheLicenceAndDefaultsGivesTheDeclaredValues()
        {
            using Portal p = new Portal();
            PPRAdapterSettings panel = (PPRAdapterSettings)CATDialogBuilder.open(p.Session(), "PPRAdapterSettingsBis", null);
            ((CATButton)InTab(panel, "tab0", "checkButton")).push();
            Assert.Equal("Status KO", ((CATLabel)InTab(panel, "tab0", "adapterStatus").getChild("img")).getTitle());
            Assert.EndsWith("I_PNRResultKO.gif", ((CATLabel)InTab(panel, "tab0", "adapterStatus").getChild("img")).getImage());
            Assert.Equal(p.Files.Port.ToString(), ((CATTextField)InTab(panel, "tab0", "param-1-1")).getText());
            ((CATButton)InTab(panel, "tab0", "defaultButton")).push();
            // Default gives the declared 8092, not the port written into the settings file.
            Assert.Equal("8092", ((CATTextField)InTab(panel, "tab0", "param-1-1")).getText());
        }

        [Fact]
        public async Task DisabledAdapterLeavesTheNavigatorsAdapterListOverServe()
        {
            using Portal p = new Portal();
            Assert.Equal("DeclarativeFile\nRemoteFile\nTeamPDM", await Call(p, "CATPPRNavigator", "getAdapterList"));
            PPRAdapterSettings panel = (PPRAdapterSettings)CATDialogBuilder.open(p.Session(), "PPRAdapterSettingsBis", null);
            ((CATCheckBox)InTab(panel, "tab0", "activationCheckBox")).click();
            Assert.False(((CATButton)InTab(panel, "tab0", "validateButton")).getEnable());
            Assert.False(((CATTextField)InTab(panel, "tab0", "param-1-1")).getEnable());
            Assert.Equal("DeclarativeFile\nRemoteFile\nTeamPDM", await Call(p, "CATPPRNavigator", "getAdapterList")); // not saved before OK
            panel._option.pushOK();
            Assert.Equal("RemoteFile\nTeamPDM", await Call(p, "CATPPRNavigator", "getAdapterList"));
            // A disabled adapter also gives no access widgets.
            Assert.Equal("", await Call(p, "CATPPRNavigator", "getSupportedAccessWidgets", "DeclarativeFile"));
            // Opened again, the panel shows it disabled.
            panel = (PPRAdapterSettings)CATDialogBuilder.open(p.Session(), "PPRAdapterSettingsBis", null);
            Assert.False(((CATCheckBox)InTab(panel, "tab0", "activationCheckBox")).getState());
        }

        // ---- opening a document (PPROpenNativeApps, PPRLaunchStarter, PPRStartAdapter) ----

        [Fact]
        public async Task OpeningADocumentStartsItsAdapterThenSubmitsTheUrlOfTheFile()
        {
            using Portal p = new Portal();
            CATSession s = p.Session();
            CATDocumentManager documents = CATDocumentManager.getDocumentManager(s);
            CATDialogBuilder.open(s, "PPROpenNativeApps", "PortalUID=UID/RemoteFile/all//docs/notes.txt.txt");
            CATUserDialog open = (CATUserDialog)documents.getRootFrame().getChild("PPROpenNativeApps");
            // The first document opens no URL: the adapter is not started yet, so the starter
            // dialog becomes current.
            Assert.Null(((PPROpenNativeApps)open.getController()).submit.getURL());
            Assert.Equal("PPRLaunchStarter", documents.getCurrentDocumentName());
            PPRStartAdapter start = (PPRStartAdapter)((PPRLaunchStarter)((CATUserDialog)documents.getCurrentDialog()).getController())._startAdapter;
            string url = ((CATSubmitURL)start.myContainer.getChild("MyURL")).getURL();
            Assert.Equal("/pprwsdownload/start?PortalUID=UID/RemoteFile/all//docs/notes.txt.txt", url);
            byte[] notes = File.ReadAllBytes(Path.Combine(Sample, "docs", "notes.txt"));
            // The URL starts with '/', and Base already ends with one, so the first character is
            // dropped.
            Assert.Equal(notes, await p.Client.GetByteArrayAsync((await p.Client.GetAsync(p.Base + url.Substring(1))).Headers.Location));

            // The adapter is started now: the next document is submitted at once.
            open = (CATUserDialog)CATDialogBuilder.open(s, "PPROpenNativeApps", "PortalUID=UID/RemoteFile/all//docs/notes.txt.txt");
            Assert.Equal("PPROpenNativeApps", documents.getCurrentDocumentName());
            Assert.Equal(url, ((PPROpenNativeApps)open.getController()).submit.getURL());
        }

        [Fact]
        public void OpeningAPlainUrlSubmitsItAndARefusedAdapterLoginClosesTheStarter()
        {
            using Portal p = new Portal("wrong");
            CATSession s = p.Session();
            CATUserDialog open = (CATUserDialog)CATDialogBuilder.open(s, "PPROpenNativeApps", "URL=http://127.0.0.1:1/elsewhere.txt");
            // A plain URL is submitted at once, with no adapter login.
            Assert.Equal("http://127.0.0.1:1/elsewhere.txt", ((PPROpenNativeApps)open.getController()).submit.getURL());
            open = (CATUserDialog)CATDialogBuilder.open(s, "PPROpenNativeApps", "PortalUID=UID/RemoteFile/all//docs/notes.txt.txt");
            CATDocumentManager documents = CATDocumentManager.getDocumentManager(s);
            Assert.Equal("PPROpenNativeApps", documents.getCurrentDocumentName());
            // With the login refused, the starter is closed and nothing is submitted.
            Assert.Null(documents.getRootFrame().getChild("PPRLaunchStarter"));
            Assert.Null(((PPROpenNativeApps)open.getController()).submit.getURL());
        }
    }
}
