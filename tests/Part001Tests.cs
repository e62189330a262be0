/*
 * Tests the translation service in two ways: over HTTP against a `BackEnd serve` child process
 * shared by the class fixture, and in process by calling ENOVTranslationServlet.request on a
 * CATServletRequest. Each test that needs its own settings builds an Install, a temporary tree
 * whose TranslationService.properties sits in the first entry of a semicolon-separated install
 * path. Request builds the Translate request XML. Post and Call parse the Translate response, and
 * Data and AssertError check its Data status and error code. DTU replies are produced by
 * CATMessageQueue handlers registered with a lambda and unregistered in a finally block, so a
 * failing test does not leave its queue behind.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovtranslationservices;
using com.quavanex.enovtranslationservices.comp;
using com.quavanex.enovtranslationservices.controllers;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.utils;
using com.quavanex.PPRNBbase.uid;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 001, the translation service: requests over HTTP to `BackEnd serve`, start-up, the DTU
    /// dispatcher, the replies of a DTU, the Huffman codec and the formats catalogue.</summary>
    public class Part001Tests : IClassFixture<Part001Tests.Serve>
    {
        /// <summary>An install tree of its own (settings, store folder) in front of the repository's.</summary>
        public sealed class Install : IDisposable
        {
            /// <summary>
            /// A GUID in "N" format (32 hex digits, no hyphens) makes each root unique, so the
            /// fixture and tests running side by side never share a folder.
            /// </summary>
            public readonly string Root = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));
            public readonly string Store;
            public readonly string InstallPath;

            public Install(bool withStorePath = true)
            {
                // The store folder is created even when withStorePath is false, so the false case
                // of StartUpReadsTheStorePath lacks only the setting, not the folder.
                Store = Path.Combine(Root, "store");
                Directory.CreateDirectory(Store);
                Directory.CreateDirectory(Path.Combine(Root, "resources", "settings"));
                // Without a store path the file still exists but holds only a comment line, so the
                // settings are read and no TSStorePath is found.
                File.WriteAllText(Path.Combine(Root, "resources", "settings", "TranslationService.properties"), withStorePath ? "TSStorePath=" + Store + "\n" : "# none\n");
                // The test's root comes first and the repository install path second, e.g.
                // "/tmp/p001-ab12;/repo", so the test's resources/settings entry comes first.
                InstallPath = Root + ";" + CATEnvironment.FindInstallPath();
            }

            /// <summary>
            /// Only an IOException from the recursive delete is swallowed, so cleanup of a folder
            /// still in use does not fail the test; any other exception still propagates.
            /// </summary>
            public void Dispose() { try { Directory.Delete(Root, true); } catch (IOException) { } }
        }

        /// <summary>`BackEnd serve` as a user starts it, with the DTU stand-ins of DTUQueues.</summary>
        public sealed class Serve : IDisposable
        {
            /// <summary>
            /// The fixture owns its Install, and Dispose deletes it only after the child process
            /// has been killed.
            /// </summary>
            public readonly Install Install = new Install();
            public readonly string Url;
            private readonly Process _process;

            /// <summary>
            /// The default DTUQueues value has the same semicolon-separated shape the dispatcher
            /// test builds by hand: a queue name ("DTU"), an OS, the accepted sources, a true/false
            /// field and two numbers.
            /// </summary>
            public Serve() : this("DTU;Windows;RemoteFile;true;2000;1024") { }

            /// <summary>
            /// Internal so a test can start a second server with another queue setting, such as
            /// "none" for no DTU at all.
            /// </summary>
            internal Serve(string dtuQueues)
            {
                // The same port goes to CATHttpPort and into Url, so requests reach the child that
                // was started.
                int port = Part004Tests.FreePort();
                Url = "http://127.0.0.1:" + port + "/enovtranslation";
                // Both streams are redirected. Standard error is drained too (the empty handler
                // below), because an unread redirected pipe can fill up and block the child.
                ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
                info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BackEnd.dll"));
                info.ArgumentList.Add("serve");
                info.Environment["CATHttpPort"] = port.ToString();
                info.Environment["CATInstallPath"] = Install.InstallPath;
                info.Environment["DTUQueues"] = dtuQueues;
                ManualResetEventSlim serving = new ManualResetEventSlim();
                _process = Process.Start(info);
                // The handler is attached before BeginOutputReadLine, and no line events are
                // raised before that call, so the "serving " line cannot be missed.
                _process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("serving ")) serving.Set(); };
                _process.ErrorDataReceived += (s, e) => { };
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
                // If no line starting with "serving " arrives within 30 seconds, the fixture
                // constructor fails and so does every test of the class.
                Assert.True(serving.Wait(TimeSpan.FromSeconds(30)), "serve did not start");
            }

            public void Dispose()
            {
                // Kill and then WaitForExit, so the child has ended before its install folder is
                // deleted.
                _process.Kill();
                _process.WaitForExit();
                Install.Dispose();
            }
        }

        private readonly Serve _serve;

        public Part001Tests(Serve serve) { _serve = serve; }

        /// <summary>
        /// Fixed parts are the 3D format cgr, the ASM format 3dxml and an Id of
        /// "UID/RemoteFile/default/model.&lt;extension&gt;". The text of `more` is inserted raw
        /// before &lt;/Translate&gt;, so callers pass extra elements verbatim, and no value is
        /// XML-escaped.
        /// </summary>
        private static string Request(string definitionType, string extension, string more)
        {
            return "<Translate type=\"request\"><Format type=\"3D\">cgr</Format><Format type=\"ASM\">3dxml</Format>"
                + "<Id value=\"UID/RemoteFile/default/model." + extension + "\"/><DefinitionType value=\"" + definitionType + "\"/>"
                + "<Extension value=\"" + extension + "\"/>" + more + "</Translate>";
        }

        /// <summary>
        /// A new HttpClient per call. Content is attached only for POST, so the GET row of
        /// BadRequests sends no body. Every reply, error or not, must parse as a Translate element
        /// with type="response", or the asserts fail.
        /// </summary>
        private static async Task<XmlElement> Post(string url, string body, string method = "POST")
        {
            using (HttpClient client = new HttpClient())
            {
                HttpRequestMessage m = new HttpRequestMessage(new HttpMethod(method), url);
                if (method == "POST") m.Content = new StringContent(body, Encoding.UTF8, "text/xml");
                HttpResponseMessage r = await client.SendAsync(m);
                XmlDocument d = new XmlDocument();
                d.LoadXml(await r.Content.ReadAsStringAsync());
                Assert.Equal("Translate", d.DocumentElement.Name);
                Assert.Equal("response", d.DocumentElement.GetAttribute("type"));
                return d.DocumentElement;
            }
        }

        /// <summary>
        /// Asserts the status attribute of the response's Data child and returns that element's
        /// text (a UID, a URL or an error text).
        /// </summary>
        private static string Data(XmlElement response, string status)
        {
            XmlElement data = (XmlElement)response.SelectSingleNode("Data");
            Assert.Equal(status, data.GetAttribute("status"));
            return data.InnerText;
        }

        /// <summary>
        /// Info is compared only when given, so a null info means "not checked", not "absent".
        /// ErrorCode and Info are read as children of Data.
        /// </summary>
        private static void AssertError(XmlElement response, string code, string info = null)
        {
            Data(response, "error");
            Assert.Equal(code, response.SelectSingleNode("Data/ErrorCode")?.InnerText);
            if (info != null) Assert.Equal(info, response.SelectSingleNode("Data/Info")?.InnerText);
        }

        /// <summary>The bytes of the file a ServerFile UID names.</summary>
        private static string ServerFile(string uid)
        {
            // Only a ServerFile UID on localhost is accepted. convertToUID(...).getID() gives the
            // local path, whose contents are read as text.
            Assert.StartsWith("UID/ServerFile/localhost/", uid);
            return File.ReadAllText(PortalUIDServices.convertToUID(uid).getID());
        }

        private static string Base64(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }

        // With serve running: a file that needs converting goes through the DTU stand-in.
        [Fact]
        public async Task RequestOverHttpIsConvertedByTheDtu()
        {
            // The part is written inside the fixture's root, so Install.Dispose removes it.
            string part = Path.Combine(_serve.Install.Root, "wheel.CATPart");
            File.WriteAllText(part, "wheel part");
            XmlElement r = await Post(_serve.Url, Request("Path", "CATPart", "<Path value=\"" + part + "\"/>"));
            // The stored file starts with "DTU", the queue name and the target format, then a
            // newline, then the file's contents: here queue "DTU", format "cgr" and "wheel part".
            // The dispatcher test below checks the same shape with its own queue names.
            Assert.Equal("DTU DTU cgr\nwheel part", ServerFile(Data(r, "OK")));
            Assert.Equal("true", r.SelectSingleNode("MustDelete").InnerText);
            Assert.Equal("cgr", r.SelectSingleNode("ConversionType").InnerText);

            // An extension that the catalogue does not list is converted too: to the 3D format, or kept when native.
            r = await Post(_serve.Url, Request("Path", "stl", "<Path value=\"" + part + "\"/>"));
            // stl is not in the catalogue, so the output is the request's 3D format, cgr. With
            // <Native>true</Native> it stays stl.
            Assert.Equal("DTU DTU cgr\nwheel part", ServerFile(Data(r, "OK")));
            r = await Post(_serve.Url, Request("Path", "stl", "<Native>true</Native><Path value=\"" + part + "\"/>"));
            Assert.Equal("DTU DTU stl\nwheel part", ServerFile(Data(r, "OK")));

            // A DMU is always converted: a builder process asks for the assembly format.
            r = await Post(_serve.Url, Request("DMU", "CATProduct", "<Process value=\"builder\"/><Parameters><Parameter name=\"level\" value=\"2\"/></Parameters>"));
            // For a DMU the second line is the request's Id UID rather than file contents, and the
            // format is the ASM one, 3dxml.
            Assert.Equal("DTU DTU 3dxml\nUID/RemoteFile/default/model.CATProduct", ServerFile(Data(r, "OK")));
            Assert.Equal("true", r.SelectSingleNode("IsAssembly").InnerText);
        }

        // Direct-loadable files are answered without a DTU: a path by its RemoteFile UID, a stream stored;
        // a URL is sent back as it is.
        [Fact]
        public async Task DirectLoadableRequestsAreAnsweredLocally()
        {
            string cgr = Path.Combine(_serve.Install.Root, "cube.cgr");
            File.WriteAllText(cgr, "cube");
            XmlElement r = await Post(_serve.Url, Request("Path", "cgr", "<Path value=\"" + cgr + "\"/>"));
            // The expected UID is the path with ".cgr" appended again, e.g. ".../cube.cgr.cgr".
            // MustDelete is false because the caller's own file is named, not a copy.
            Assert.Equal("UID/RemoteFile/default/" + cgr + ".cgr", Data(r, "OK"));
            Assert.Equal("false", r.SelectSingleNode("MustDelete").InnerText);

            // A Stream request's Data is base64. The decoded bytes are stored under the install's
            // store folder, and a 3dxml is flagged as an assembly.
            r = await Post(_serve.Url, Request("Stream", "3dxml", "<Data value=\"" + Base64("assembly bytes") + "\"/>"));
            string uid = Data(r, "OK");
            Assert.StartsWith(_serve.Install.Store + Path.DirectorySeparatorChar, PortalUIDServices.convertToUID(uid).getID());
            Assert.Equal("assembly bytes", ServerFile(uid));
            Assert.Equal("true", r.SelectSingleNode("IsAssembly").InnerText);

            // A Url definition comes back unchanged with status "URL".
            r = await Post(_serve.Url, Request("Url", "cgr", "<Url value=\"http://127.0.0.1:1/model.cgr\"/>"));
            Assert.Equal("http://127.0.0.1:1/model.cgr", Data(r, "URL"));
        }

        /// <summary>
        /// Each row holds the HTTP method, the body, the expected ErrorCode and the expected Info,
        /// where null means Info is not checked.
        /// </summary>
        public static IEnumerable<object[]> BadRequests()
        {
            // The body is truncated XML (no closing '>'), so it cannot be parsed.
            yield return new object[] { "POST", "<Translate type=\"request\"", "ERROR_BAD_REQUEST", null };
            yield return new object[] { "POST", "<Other type=\"request\"/>", "ERROR_UNKNOWN_REQUEST", null };
            yield return new object[] { "POST", "<Translate type=\"response\"/>", "ERROR_UNKNOWN_REQUEST", null };
            yield return new object[] { "POST", "  ", "ERROR_EMPTY_REQUEST", null };
            yield return new object[] { "GET", null, "ERROR_NO_POST_REQUEST", null };
            // A missing direct-loadable file is reported at once, with its path as Info.
            yield return new object[] { "POST", Request("Path", "cgr", "<Path value=\"/no/such/cube.cgr\"/>"), "ERROR_FILE_NOT_FOUND", "/no/such/cube.cgr" };
            // A missing CATPart goes to the DTU instead, so the error comes back as a tessellation
            // failure carrying FILE_NOT_FOUND.
            yield return new object[] { "POST", Request("Path", "CATPart", "<Path value=\"/no/such/part.CATPart\"/>"), "ERROR_TESSELLATION_FAILED_WITH_CODE", "FILE_NOT_FOUND" };
            yield return new object[] { "POST", Request("Stream", "CATPart", "<Data value=\"not*base64\"/>"), "ERROR_TESSELLATION_FAILED_WITH_CODE", "BAD_DATA" };
            yield return new object[] { "POST", Request("Other", "cgr", ""), "ERROR_UNKNOWN_DEFINITION_TYPE", null };
            // An ErrorMessage element in the request makes its MessageID the reply's error code.
            yield return new object[] { "POST", Request("Path", "cgr", "<ErrorMessage MessageID=\"ADAPTER_DOWN\" MessageLabel=\"down\"/>"), "ADAPTER_DOWN", null };
            yield return new object[] { "POST", Request("Path", "CATPart", "<OS value=\"unix\"/><Path value=\"/p.CATPart\"/>"), "ERROR_NO_DTU_MATCH_OS", null };
            // Removing the "UID/RemoteFile/default/" prefix leaves an Id of
            // "RemoteFile/model.cgr", which gets NO_TESSELLATION_UID.
            yield return new object[] { "POST", Request("Path", "cgr", "").Replace("UID/RemoteFile/default/", "RemoteFile/"), "ERROR_NO_TESSELLATION_UID", null };
        }

        // The translation request's error paths, and the errors a DTU sends back, over HTTP.
        [Theory]
        [MemberData(nameof(BadRequests))]
        public async Task BadRequestsGetTheirErrorCode(string method, string body, string code, string info)
        {
            AssertError(await Post(_serve.Url, body, method), code, info);
        }

        // With no DTU registered: the NO_DTU error.
        [Fact]
        public async Task WithoutDtuAConversionGetsNoDtu()
        {
            // A second server process on its own port. Leaving the using block kills it and
            // deletes its install.
            using (Serve serve = new Serve("none"))
                AssertError(await Post(serve.Url, Request("Path", "CATPart", "<Path value=\"/p.CATPart\"/>")), "ERROR_NO_DTU");
        }

        private static CATSession Session(string installPath)
        {
            // A uniquely named environment, so sessions of different tests do not share values.
            CATEnvironment env = new CATEnvironment("p001-" + Guid.NewGuid().ToString("N"));
            env.setValue("CATInstallPath", installPath);
            return new CATSession(env);
        }

        /// <summary>
        /// The servlet writes its reply into the same CATServletRequest object, so the content type
        /// and body are read back from it after request returns.
        /// </summary>
        private static XmlElement Call(ENOVTranslationServlet servlet, CATSession session, string body)
        {
            CATServletRequest request = new CATServletRequest("POST", new NameValueCollection(), "/");
            request.setInput(new java.io.ByteArrayInputStream(com.ms.vjsharp.lang.StringImpl.getBytes(body)));
            servlet.request("", session, request);
            Assert.Equal("text/xml", request.getContentType());
            XmlDocument d = new XmlDocument();
            d.LoadXml(Encoding.UTF8.GetString(request.getBody()));
            return d.DocumentElement;
        }

        // Init reads TranslationService/TSStorePath (a trailing separator is added) and models go there;
        // without the setting nothing can be stored.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartUpReadsTheStorePath(bool withStorePath)
        {
            using (Install install = new Install(withStorePath))
            {
                CATSession session = Session(install.InstallPath);
                ENOVTranslationServlet servlet = new ENOVTranslationServlet();
                // init must run before request: it is the step that reads TSStorePath into the
                // session.
                servlet.init(session.getEnv());
                XmlElement r = Call(servlet, session, Request("Stream", "cgr", "<Data value=\"" + Base64("mesh") + "\"/>"));
                if (withStorePath)
                {
                    // The stored property has a trailing separator added, e.g.
                    // "/tmp/p001-ab12/store/".
                    Assert.Equal(install.Store + Path.DirectorySeparatorChar, session.getProperty("TSStorePath"));
                    Data(r, "OK");
                    // Exactly one file is stored, and it holds the decoded "mesh".
                    Assert.Equal(new[] { "mesh" }, Directory.GetFiles(install.Store).Select(File.ReadAllText));
                }
                else
                    AssertError(r, "ERROR_CANNOT_CREATE_FILE");
            }
        }

        // The administration panel shows the store path, refuses a missing folder and a file with the catalog's
        // texts, saves a new folder, and the running servlet then stores there.
        [Fact]
        public async Task StorePathPanelSavesANewFolderThatTheServletThenStoresIn()
        {
            using (Serve serve = new Serve("none"))
            {
                CATSession session = Session(serve.Install.InstallPath);
                // Made current for the dialog and reset to null at the end, after the last panel
                // action.
                CATSession.setCurrentSession(session);
                ENOVTranslationConfig panel = (ENOVTranslationConfig)CATDialogBuilder.open(session, "ENOVTranslationConfig", null);
                Assert.Equal(serve.Install.Store, panel.TSStorePath.getText());
                string missing = Path.Combine(serve.Install.Root, "missing"), file = Path.Combine(serve.Install.Root, "file"), moved = Path.Combine(serve.Install.Root, "moved");
                File.WriteAllText(file, "");
                Directory.CreateDirectory(moved);
                // A missing folder is tried with OK, then an existing file with Apply. Each
                // attempt adds a message box child and saves nothing.
                panel.TSStorePath.type(missing);
                panel.optionPanel.pushOK();
                panel.TSStorePath.type(file);
                panel.optionPanel.pushApply();
                java.util.Enumeration shown = panel.optionPanel.getChildren();
                List<string> messages = new List<string>();
                while (shown.hasMoreElements()) if (shown.nextElement() is CATMessageBox box) messages.Add(box.getMessage());
                // The messages appear in the order of the attempts, each being the path followed
                // by the catalog's text.
                Assert.Equal(new[] { missing + " : no such folder.", file + " : not a folder." }, messages);
                // Cancel puts the field back to the saved store path.
                panel.optionPanel.pushCancel();
                Assert.Equal(serve.Install.Store, panel.TSStorePath.getText());
                panel.TSStorePath.type(moved);
                panel.optionPanel.pushOK();
                CATSession.setCurrentSession(null);
                // The setting is read from a fresh CATSetting and holds the folder without the
                // trailing separator that the session property gets.
                Assert.Equal(moved, new CATSetting(session.getEnv(), true).getString("TranslationService", "TSStorePath", null));
                // The already running server stores in the new folder without a restart.
                Data(await Post(serve.Url, Request("Stream", "cgr", "<Data value=\"" + Base64("mesh") + "\"/>")), "OK");
                Assert.Equal(new[] { "mesh" }, Directory.GetFiles(moved).Select(File.ReadAllText));
            }
        }

        /// <summary>
        /// Packs the text to a temporary file. The byte[] is then reinterpreted as sbyte[] through
        /// an Array cast, which the CLR allows between same-size primitive arrays.
        /// </summary>
        private static sbyte[] Huffman(string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "in"), text);
                new HuffmanEncoder().encodeFile(new java.io.File(Path.Combine(dir, "in")), new java.io.File(Path.Combine(dir, "out")));
                return (sbyte[])(Array)File.ReadAllBytes(Path.Combine(dir, "out"));
            }
            finally { Directory.Delete(dir, true); }
        }

        /// <summary>
        /// Each row holds the DTU reply, the expected code, the expected Info and the sorted
        /// contents of the files expected in the store.
        /// </summary>
        public static IEnumerable<object[]> DtuReplies()
        {
            // Two sheets, each base64 in its element, with "top" named as master. Once unpacked,
            // they are stored decoded as "top view" and "side view".
            string sheets = "<Result><Master>top</Master><Sheet name=\"top\">" + Base64("top view") + "</Sheet><Sheet name=\"side\">" + Base64("side view") + "</Sheet></Result>";
            yield return new object[] { Huffman(sheets), null, null, new[] { "side view", "top view" } };
            yield return new object[] { Bytes("<?xml version=\"1.0\"?><DTU type=\"DMU error\"><ErrorCode>42</ErrorCode></DTU>"), "ERROR_TESSELLATION_FAILED_WITH_CODE", "42", new string[0] };
            yield return new object[] { Bytes("<?xml version=\"1.0\"?><DTU type=\"DMU error\"/>"), "ERROR_TESSELLATION_FAILED_NO_CODE", null, new string[0] };
            yield return new object[] { Bytes("<?xml version=\"1.0\"?><DTU type=\"Connection error\"><UtilityName>U1</UtilityName></DTU>"), "ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY", "U1", new string[0] };
            // A reply of just "<?" is not taken as an error; it is stored as it is.
            yield return new object[] { Bytes("<?"), null, null, new[] { "<?" } };
            // A "HUF" header with a body that does not decode gives an IO error.
            yield return new object[] { Bytes("HUF\u0001"), "ERROR_TESSELLATION_IO", null, new string[0] };
            yield return new object[] { Huffman("<Result/>"), "ERROR_TESSELLATION_NO_SHEET", null, new string[0] };
            yield return new object[] { new sbyte[0], "ERROR_TESSELLATION_EMPTY", null, new string[0] };
            // A null reply makes the handler below throw, which gives ERROR_INTERNAL.
            yield return new object[] { null, "ERROR_INTERNAL", null, new string[0] };
        }

        private static sbyte[] Bytes(string s) { return com.ms.vjsharp.lang.StringImpl.getBytes(s); }

        // A DTU's reply is sorted by its first bytes: Huffman-packed sheets, an XML error, or a model;
        // a DTU that fails (null here) ends its executor thread only, and the client gets ERROR_INTERNAL.
        [Theory]
        [MemberData(nameof(DtuReplies))]
        public void DtuRepliesAreSortedByTheirFirstBytes(sbyte[] reply, string code, string info, string[] stored)
        {
            using (Install install = new Install())
            {
                // A queue name that is unique per run. The throw expression turns a null reply
                // into a failing DTU.
                CATMessageQueue queue = CATMessageQueue.register("R" + Guid.NewGuid().ToString("N") + ";Windows;RemoteFile;true;1;1", (command, args) => reply ?? throw new InvalidOperationException("DTU down"));
                try
                {
                    CATSession session = Session(install.InstallPath);
                    ENOVTranslationServlet servlet = new ENOVTranslationServlet();
                    servlet.init(session.getEnv());
                    XmlElement r = Call(servlet, session, Request("Path", "CATProduct", "<Path value=\"/a.CATProduct\"/>"));
                    if (code != null)
                        AssertError(r, code, info);
                    else if (stored.Length > 1)
                    {
                        Assert.Equal("multisheet", ((XmlElement)r.SelectSingleNode("Data")).GetAttribute("type"));
                        Assert.Equal("top", r.SelectSingleNode("Data/MasterSheet").InnerText);
                        Assert.Equal(2, r.SelectNodes("Data/Sheet").Count);
                    }
                    else
                        Data(r, "OK");
                    // Directory.GetFiles has no defined order, so the contents are sorted
                    // ordinally before comparing; "side view" sorts before "top view".
                    Assert.Equal(stored, Directory.GetFiles(install.Store).Select(File.ReadAllText).OrderBy(s => s, StringComparer.Ordinal));
                }
                finally { queue.unregister(); }
            }
        }

        // A DTU whose queue has not pinged for two minutes is dropped, so nothing is left to convert with.
        [Fact]
        public void SilentDtuIsDropped()
        {
            using (Install install = new Install())
            {
                CATMessageQueue queue = CATMessageQueue.register("S" + Guid.NewGuid().ToString("N") + ";Windows;RemoteFile;true;1;1", (command, args) => Bytes("model"));
                try
                {
                    // 120001 ms is one millisecond past two minutes, so the queue counts as
                    // silent.
                    queue.lastPing = java.lang.System.currentTimeMillis() - 120001L;
                    CATSession session = Session(install.InstallPath);
                    ENOVTranslationServlet servlet = new ENOVTranslationServlet();
                    servlet.init(session.getEnv());
                    AssertError(Call(servlet, session, Request("Path", "CATPart", "<Path value=\"/a.CATPart\"/>")), "ERROR_NO_DTU");
                }
                finally { queue.unregister(); }
            }
        }

        // The executor picks the first DTU that fits the request's OS, source and MultiCAD need.
        [Theory]
        [InlineData("windows", "RemoteFile", "Path", false, "B")]
        [InlineData("unix", "RemoteFile", "Path", false, "A")]
        [InlineData(null, "DeclarativeFile", "Stream", true, "B")]
        [InlineData("unix", "RemoteFile", "Path", true, "ERROR_NO_DTU_MULTICAD")]
        [InlineData("unix", "DeclarativeFile", "Path", false, "ERROR_NO_DTU_MATCH_SOURCE")]
        [InlineData("other", "RemoteFile", "Path", false, "ERROR_NO_DTU_MATCH_OS")]
        public void DispatcherChoosesByOsSourceAndMultiCad(string os, string adapter, string definitionType, bool multiCad, string expected)
        {
            string id = Guid.NewGuid().ToString("N");
            // A is Unix with RemoteFile only and false in its fourth field. B is Windows with
            // RemoteFile and CATSetting and true in its fourth field. Traced rows: windows gives
            // B, unix without MultiCAD gives A, unix with MultiCAD finds no queue with true and
            // gets ERROR_NO_DTU_MULTICAD.
            string a = "A" + id + ";Unix;RemoteFile;false;1000;512", b = "B" + id + ";Windows;RemoteFile,CATSetting;true;3000;2048";
            string model = Path.Combine(Path.GetTempPath(), "p001-" + id + ".model");
            File.WriteAllText(model, "m");
            dtu.DTUStandIn dtuA = dtu.DTUStandIn.start(a), dtuB = dtu.DTUStandIn.start(b);
            try
            {
                ENOVTranslationServicesParser parser = new ENOVTranslationServicesParser();
                // The Replace swaps the adapter in the Id UID, e.g.
                // "UID/DeclarativeFile/default/model.model", which decides the source being
                // matched.
                parser.parse(Request(definitionType, "model", (os == null ? "" : "<OS value=\"" + os + "\"/>") + "<Path value=\"" + model + "\"/><Data value=\"" + Base64("m") + "\"/>")
                    .Replace("UID/RemoteFile/", "UID/" + adapter + "/"));
                // The last SupportedFormat argument sets whether this MODEL format asks for
                // MultiCAD.
                ENOVTranslationRequest request = new ENOVTranslationRequest(parser, "cgr", Session("."), new SupportedFormat("MODEL", 1, "All", false, null, multiCad));
                request.setRequestType(parser.getDefinitionType());
                java.util.Hashtable servers = new java.util.Hashtable();
                servers.put(a, new ENOVCommandServer(a));
                servers.put(b, new ENOVCommandServer(b));
                // The executor runs synchronously on the test thread, so the request holds the
                // outcome when run returns.
                new ENOVDTUExecutor(request, servers).run();
                if (expected.StartsWith("ERROR_"))
                    Assert.Equal(expected, request.getException().getType());
                else
                    Assert.Equal("DTU " + expected + id + " cgr\nm", com.ms.vjsharp.lang.StringImpl.createString(request.getResults()));
            }
            finally
            {
                File.Delete(model);
                dtuA.stop();
                dtuB.stop();
            }
        }

        // What the encoder writes, the decoder reads back, "HUF" header first.
        [Theory]
        [InlineData("text")]
        [InlineData("one")]
        [InlineData("all")]
        [InlineData("empty")]
        [InlineData("large")]
        public void HuffmanRoundTrip(string kind)
        {
            // "one" is a single symbol repeated, "all" covers every byte value with 7 made the
            // most frequent, and "large" is 20000 bytes of (i*i)%97, all in 0..96 (e.g. i=10 gives
            // 100%97=3).
            byte[] data = kind switch
            {
                "text" => Encoding.UTF8.GetBytes("<Result><Sheet name=\"a\">abracadabra</Sheet></Result>"),
                "one" => Enumerable.Repeat((byte)'z', 100).ToArray(),
                "all" => Enumerable.Range(0, 256).Select(i => (byte)i).Concat(Enumerable.Range(0, 50).Select(i => (byte)7)).ToArray(),
                "empty" => new byte[0],
                _ => Enumerable.Range(0, 20000).Select(i => (byte)((i * i) % 97)).ToArray(),
            };
            string dir = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string input = Path.Combine(dir, "in"), packed = Path.Combine(dir, "packed"), output = Path.Combine(dir, "out");
                File.WriteAllBytes(input, data);
                new HuffmanEncoder().encodeFile(new java.io.File(input), new java.io.File(packed));
                byte[] bytes = File.ReadAllBytes(packed);
                // The packed file starts with the ASCII bytes "HUF".
                Assert.Equal("HUF", Encoding.ASCII.GetString(bytes, 0, 3));
                new HuffmanDecoder().decodeFile(new java.io.File(packed), new java.io.File(output));
                Assert.Equal(data, File.ReadAllBytes(output));
                if (kind == "text")
                    Assert.Equal(Encoding.UTF8.GetString(data), new HuffmanDecoder().decodeString((sbyte[])(Array)bytes));
            }
            finally { Directory.Delete(dir, true); }
        }

        // A cut tree or an entry at depth 0 is refused with an IOException, not a hang or a crash.
        [Theory]
        [InlineData("cut")]
        [InlineData("depth0")]
        public void HuffmanDecoderRefusesABrokenTree(string kind)
        {
            sbyte[] packed = Huffman("abcabcaab");
            // "cut" keeps the first 8 bytes of a valid packing. "depth0" is a hand-written header
            // with an entry at depth 0.
            sbyte[] broken = kind == "cut" ? packed.Take(8).ToArray() : Bytes("HUF\u0000\u0002a\u0000b\u0001\u0000\u0000\u0000\u0008");
            Assert.ThrowsAny<java.io.IOException>(() => new HuffmanDecoder().decodeString(broken));
        }

        // The stack's own self-test main grows a stack of 5 to hold 10 requests, then drops the last.
        [Fact]
        public void StackSelfTestMain()
        {
            // Runs the program's own main and compares the tail of its output, with CRLF
            // normalised to LF.
            Process p = Part004Tests.StartProgram(null, null, "ENOVTranslationStack");
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            Assert.EndsWith("Adding 9\n10\n0\n1\n2\n3\n4\n5\n6\n7\n8\n", output.Replace("\r\n", "\n"));
        }

        // A URL names an assembly by its UID type or its file extension, the query left out.
        [Theory]
        [InlineData("UID/RemoteFile/default/car.CATProduct", true)]
        [InlineData("UID/RemoteFile/default/wheel.CATPart", false)]
        [InlineData("http://127.0.0.1:1/plant.CATPSLayout?v=1.cgr", true)]
        [InlineData("http://127.0.0.1:1/wheel.cgr?v=1.CATProduct", false)]
        public void UrlNamesAnAssembly(string url, bool assembly)
        {
            // The rows show that the part before '?' decides: "plant.CATPSLayout?v=1.cgr" is an
            // assembly, and "wheel.cgr?v=1.CATProduct" is not.
            Assert.Equal(assembly, ENOVTranslationUtils.isAssembly(url));
        }

        // The shipped catalogue, in the layout SupportedFilesParser reads.
        [Fact]
        public void FormatsCatalogueIsRead()
        {
            // The catalogue is keyed by the format name in upper case, e.g. "CGR" and
            // "CATPRODUCT".
            java.util.Hashtable formats = new SupportedFilesParser(Session(CATEnvironment.FindInstallPath())).getFormats();
            SupportedFormat cgr = (SupportedFormat)formats.get("CGR"), xml = (SupportedFormat)formats.get("3DXML");
            SupportedFormat product = (SupportedFormat)formats.get("CATPRODUCT"), model = (SupportedFormat)formats.get("MODEL");
            Assert.True(cgr.isDirect() && cgr.is3D() && !cgr.isAssembly());
            Assert.True(xml.isDirect() && xml.isAssembly());
            Assert.True(!product.isDirect() && product.isAssembly());
            // MODEL is MultiCAD and CATPART is not, matching the format the dispatcher test builds
            // with its MultiCAD flag.
            Assert.True(model.isMultiCAD() && !((SupportedFormat)formats.get("CATPART")).isMultiCAD());
            Assert.True(((SupportedFormat)formats.get("CATDRAWING")).is2D());
        }
    }
}
